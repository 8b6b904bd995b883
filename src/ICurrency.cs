/// <summary>
/// Currency contract: check whether a count is enough, then spend that count.
/// </summary>
public interface ICurrency
{
    bool IsEnough(int count);

    void Spend(int count);
}
