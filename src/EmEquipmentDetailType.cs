/// <summary>
/// First argument of Global/OrnamentDetailPanel (OrnamentDetailPanel.OrnamentInBag).
/// </summary>
public enum EmEquipmentDetailType
{
    Ornament = 1,
}
