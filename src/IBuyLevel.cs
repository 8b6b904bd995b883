/// <summary>
/// Purchasable level with price, required treasure and currency amount, plus a Buy action.
/// </summary>
public interface IBuyLevel
{
    void Buy();   

    int Price { get; set; }

    int NeedTreasure { get; set; }

    int NumCurrency { get; set; }
}
