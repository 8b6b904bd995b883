/// <summary>
/// Goods contract whose only action buys a given count.
/// </summary>
public interface IGoods
{
    void Buy(int count);
}
