/// <summary>
/// Ids of constantTemplateVO rows; the table has the one row 1.
/// </summary>
public enum ConstantType
{
    ON_SALE_SHOP_TIME = 1,
}
