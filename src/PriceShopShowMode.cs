/// <summary>
/// Shop type sent with the special-price shop requests (SpecialPriceShopGCHandler.NormalSpecialShop).
/// </summary>
public enum PriceShopShowMode
{
    SHOW = 1,
}
