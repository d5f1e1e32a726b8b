/*
 * Shows a material the player lacks. OpenAndSetData activates the panel and, when data is given,
 * casts it to the template type that matches the item type. It then fills the name, description,
 * icon and owned count. Currency, experience, strength, energy and honor kinds fill no labels and
 * show a count of 0.
 */
using UnityEngine;


public class OrnamentRefiningMaterialNotEnoughPanel : UIPanelCtrlBase
{

    public UIImageCtrl itemCtrl;
    public UILabel lblName;
    public UILabel lblNum;
    public UILabel lblDes;
    public GameObject methodPrefab;
    public UISuperGrid gridMethod;
    [HideInInspector]
    public EItemType itemType;
    [HideInInspector]
    public ItemTemplateVO itemTmpVO;
    [HideInInspector]
    public EquipTemplateVO equipTmpVO;
    [HideInInspector]
    public HeroFragmentTemplateVO heroFragTmpVO;
    [HideInInspector]
    public OrnamentsTemplateVO ornamentTmpVO;

    [HideInInspector]
    private int itemCount;
    public void OpenAndSetData(int type, object data = null)
    {
        // The panel is activated even when data is null; its labels then keep whatever they showed
        // before.
        gameObject.SetActive(true);
        if (data != null)
        {
            SetConsumeMaterialItemInfo(type, data);
        }
    }

    //设置消耗材料的信息
    private void SetConsumeMaterialItemInfo(int type, object data)
    {
        // itemCount is reset so that kinds without a lookup show 0.
        itemCount = 0;
        itemType = (EItemType)type;
        // data must be the template type for the given kind, such as ItemTemplateVO for
        // NormalItem, GoodieBag and ExpItem, or the cast throws InvalidCastException.
        switch (itemType)
        {
            case EItemType.Silver://金币
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
                break;
            case EItemType.NormalItem:
                itemTmpVO = (ItemTemplateVO)data;
                // The owned count comes from the data centre for the type. Items are counted by
                // itmeID, equipment by equipID, hero fragments by heroID and ornaments by
                // ornamentsID.
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.EquipmentAndDebris://装备
                equipTmpVO = (EquipTemplateVO)data;
                itemCount = BagDataCenter.GetEquipNumById(equipTmpVO.equipID);
                // Equipment, hero fragment and ornament names are wrapped in the grade colour and
                // closed with [-]; plain item names are not.
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipTmpVO.grade), StormLocalization.Get(equipTmpVO.nameID));
                lblDes.text = StormLocalization.Get(equipTmpVO.typeID);
                itemCtrl.SetImage(equipTmpVO.piture);
                break;
            case EItemType.HeroDebris://英雄
                heroFragTmpVO = (HeroFragmentTemplateVO)data;
                itemCount = HeroDataCenter.GetHeroDebrisCountByID(heroFragTmpVO.heroID);
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(heroFragTmpVO.grade), StormLocalization.Get(heroFragTmpVO.nameID));
                lblDes.text = StormLocalization.Get(heroFragTmpVO.typeID);
                itemCtrl.SetImage(heroFragTmpVO.piture);
                break;
            case EItemType.GoodieBag:
                itemTmpVO = (ItemTemplateVO)data;
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.ExpItem:
                itemTmpVO = (ItemTemplateVO)data;
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.ornaments:
                ornamentTmpVO = (OrnamentsTemplateVO)data;
                itemCount = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(ornamentTmpVO.ornamentsID);
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentTmpVO.grade), StormLocalization.Get(ornamentTmpVO.nameID));
                lblDes.text = StormLocalization.Get(ornamentTmpVO.ornamentsTypeID);
                itemCtrl.SetImage(ornamentTmpVO.piture);
                break;
        }
        // The count is written for every kind, including those that filled no other label.
        lblNum.text = itemCount.ToString();
    }
}
