/*
 * Applies bag lists from the server to BagDataCenter and then re-runs the red-point checks that
 * depend on the bag. Full and partial equipment lists trigger the strong-equipment check. Full and
 * partial item or fragment lists trigger the fragment-composite, hero upgrade and hero advance
 * checks. Compose replies are only forwarded to DynamicDataCenter.
 */
using UnityEngine;

public class BagInfoGCHandler
{
	public BagInfoGCHandler()
	{

	}
	public static void GC_Show_EquipBagInfo_List(GC_Show_EquipBagInfo_List_Msg msg)
    {
        BagDataCenter.ReceiveEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    public static void GC_Show_ItemBagInfo_List(GC_Show_ItemBagInfo_List_Msg msg)
    {
        BagDataCenter.ReceiveItemOrFragmentInBag(msg);
        // These checks run after the bag update so they see the new item counts; the same three
        // follow the partial update below.
        RedPointManager.GetInstance().EquipFragmentCanComposite();
        RedPointManager.GetInstance().FormationHeroCouldUpGrade();
        RedPointManager.GetInstance().FormationHeroCouldAdvance();
    }

    public static void GC_UpDate_EquipBagInfo_List(GC_UpDate_EquipBagInfo_List_Msg msg)
    {
        BagDataCenter.UpdateEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    public static void GC_UpDate_ItemBagInfo_List(GC_UpDate_ItemBagInfo_List_Msg msg)
    {
        BagDataCenter.UpdateItemOrFragmentInBag(msg);
        RedPointManager.GetInstance().EquipFragmentCanComposite();
        RedPointManager.GetInstance().FormationHeroCouldUpGrade();
        RedPointManager.GetInstance().FormationHeroCouldAdvance();
    }
    public static void GC_Compose_BagInfo(GC_Compose_BagInfo_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BAG_COMPOSE_EQUIP, msg);
    }
}
