/// <summary>
/// Holds one item's display data, filled in by MaterialOriginPanel.GetCommonItemInfo, and
/// classifies the item from its type, ID and grade. isHeroFragment is true for every HeroDebris
/// item, and for an EquipmentAndDebris or ornaments item only when its ID is above 99999: 100001
/// counts, 99999 does not. isImportant needs grade 4 or more for NormalItem and grade 3 or more for
/// the four other listed types. It is false for every other type.
/// </summary>
public class CommonItemInfoBundle
{
    public int itemType;
    public int itemID;
    public int iconID;
	public string nameID;
	public string myName;
	public int grade;
	public string desc;
	public long ownCount;
	public bool isGoldPurpleHero;
	public int heroLevelIconID;
    public int textStar;

    public bool isHeroFragment
    {
        get
        {
            bool isFragment = false;
            switch ((EItemType)itemType)
            {
                case EItemType.HeroDebris:
                    isFragment = true;
                    break;
                case EItemType.EquipmentAndDebris:
                    isFragment = itemID > 99999;
                    break;
				case EItemType.ornaments:
					isFragment = itemID > 99999;
					break;
            }
            return isFragment;
        }
    }

    public bool isImportant
    {
        get
        {
            switch ((EItemType)itemType)
            {
                case EItemType.NormalItem:
                    return grade >= 4;
                case EItemType.EquipmentAndDebris:
                case EItemType.HeroDebris:
                case EItemType.ornaments:
                case EItemType.flag:
					return grade >= 3;
                default:
                    return false;
            }
        }
    }
}
