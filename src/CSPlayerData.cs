/// <summary>
/// The role's bag capacity checks: a bag is full when it holds the constant table's bagCap items.
/// </summary>
public class CSPlayerData
{
    public static CSPlayerData NewInstance()
    {
        return new CSPlayerData();
    }

    public bool IsEquipFull()
    {
        return BagDataCenter.GetEquipsInBag().Count >= StaticDataCenter.GetConstVO().bagCap;
    }

    public bool IsApparatusFull()
    {
        return OrnamentDataCenter.ornamentSlotInBag.Count >= StaticDataCenter.GetConstVO().bagCap;
    }
}
