/// <summary>
/// First argument of City/MaterialOriginPanel when it shows a currency: item id 0.
/// </summary>
public enum EmMaterialOriginPanelTab
{
    FreeGet = 0,
}
