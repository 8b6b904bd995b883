/// <summary>
/// Small chest contract that can be opened, closed and activated.
/// </summary>
public interface IChestMini
{
    void Open();

    void Close();   

    void Activate();
}
