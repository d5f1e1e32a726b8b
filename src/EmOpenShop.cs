/// <summary>
/// Tab of City/TotalShop to open: 0 gold, 1 special price, 2 gift shop.
/// </summary>
public enum EmOpenShop
{
    Recharge = 2,
}
