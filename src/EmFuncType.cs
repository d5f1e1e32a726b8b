/// <summary>
/// Function id (EmFunctionID.Store) whose opening shows the special-price shop.
/// </summary>
public class EmFuncType
{
    public const int SPECIAL_PRICE_SHOP = (int)EmFunctionID.Store;
}
