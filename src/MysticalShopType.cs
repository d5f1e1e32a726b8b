/// <summary>
/// Ids of MysticalShopSettingTemplateVO rows.
/// </summary>
public enum MysticalShopType
{
    MYsteriousShop = 1,
}
