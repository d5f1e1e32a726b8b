using UnityEngine;

public class EquipListItemCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// 装备名字
    /// </summary>
    public UILabel lblName = null;
    /// <summary>
    /// 穿戴英雄
    /// </summary>
    public UILabel lblEquipHeroDes = null;
    /// <summary>
    /// 属性key
    /// </summary>
    public UILabel lblPropertyKey1 = null;
    /// <summary>
    /// 属性值
    /// </summary>
    public UILabel lblPropertyValue1 = null;
    /// <summary>
    /// 属性key
    /// </summary>
    public UILabel lblPropertyKey2 = null;
    /// <summary>
    /// 属性值
    /// </summary>
    public UILabel lblPropertyValue2 = null;
    /// <summary>
    /// 强化等级
    /// </summary>
    public UILabel lblLevel = null;
    /// <summary>
    /// 装备图标
    /// </summary>
    public UIIconCtrl iconctrl = null;

    public AwardCtrl awardctrl = null;

    public UILabel lblStarLev = null;
    /// <summary>
    /// 精炼按钮
    /// </summary>
    public GameObject objRefineBtn = null;
    /// <summary>
    /// 强化按钮
    /// </summary>
    public GameObject objStrengthenBtn = null;
    /// <summary>
    /// 装备数据
    /// </summary>
    public EquipDataInfo equipData = null;

    /// <summary>
    /// Kept from SetInfo so the stored selection state can be reapplied.
    /// </summary>
    private UISuperGridItemInfo gridData=null;
    /// <summary>
    /// Refine record for this item, looked up again on every SetInfo.
    /// </summary>
    private EquipRefineInfo attData = null;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.gridData = data;
        // There is no null check here, so mDataBase must hold a non-null EquipDataInfo.
        this.equipData = (EquipDataInfo)data.mDataBase;
        this.lblName.text = string.Format("{0}{1}[-]",MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade),StormLocalization.Get(equipData.equipTemplateVO.nameID));
        this.lblLevel.text = "Lv."+this.equipData.equipBagInfo.lv;

        RewardData data1 = new RewardData();
        data1.rewardKind = 9;
        data1.rewardId = equipData.equipTemplateVO.equipID;
        data1.rewardCount = 0;
        this.awardctrl.SetRewardData(data1, false);
        // The lambda reads the equipData field when the click happens, so a click always uses
        // whatever item is bound at that moment.
        awardctrl.SetOnClickFunc(()=>{ 
            UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", new object[]{equipData.equipBagInfo.equipId,equipData.equipBagInfo.key});
        });
        this.RefreshProperty(equipData);
        // A heroKey of 0 means the item is not worn. The label is also cleared when the hero key
        // no longer resolves to a hero.
        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData hData = HeroDataCenter.GetHeroDataByHeroKey(this.equipData.equipBagInfo.heroKey);
            if(hData!=null)
                this.lblEquipHeroDes.text = string.Format("{0}({1})[-]",MUtils.GetHeroQualityColor(hData.heroTmpl.grade), StormLocalization.Get(hData.heroTmpl.nameType));
            else 
                this.lblEquipHeroDes.text = string.Empty;
        }else{
            this.lblEquipHeroDes.text = string.Empty;
        }
        this.SetSelectedState(gridData.bSelectedState);
        //检测是否可以升星
        this.objRefineBtn.SetActive(this.equipData.equipTemplateVO.grade >= 3);//这里要求装备品质大于等于4的才显示
        SetRefineAttInfo(this.equipData.equipBagInfo.key);
    }

    //设置精炼属性
    private void SetRefineAttInfo(long key){
        // The finished grade is shown only when the record and both of its succinct parts exist;
        // otherwise the label falls back to "0".
        attData = BagDataCenter.GetEquipRefineInfoByKey(key);
        if (attData != null && attData.equipFinishSuccinct != null && attData.equipCurSuccinct != null)
        {
            this.lblStarLev.text = attData.equipFinishSuccinct.grade.ToString();
        }
        else {
            this.lblStarLev.text = "0";
        }
    }

    /// <summary>
    /// 设置素材的选择情况
    /// </summary>
    /// <param name="selected"></param>
    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    public void OnBtnStrengthClicked()
    {
        // A locked function shows that function's click tip instead of opening the panel.
        if (!RoleDataCenter.IsFunctionOpened((int)EFunctionID.FUNCTION_ID_EQUIPSTRENGTHEN))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EFunctionID.FUNCTION_ID_EQUIPSTRENGTHEN, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
        }
        else
        {
            // Mode 1 opens the panel on its strengthen view; OnBtnRefineClicked passes 2 for the
            // refine view.
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", new object[] {1,this.equipData } );
        }
    }

    public void OnBtnRefineClicked()
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EFunctionID.FUNCTION_EQUIP_REFINE))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EFunctionID.FUNCTION_EQUIP_REFINE, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
        }
        else if (this.equipData.equipTemplateVO.grade >= 3)//只有4星(0开始)以上的装备才会展示精炼界面,
        {
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", new object[] { 2, this.equipData });
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"), null, string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }

    public void RefreshProperty(EquipDataInfo info)
    {
        // All four labels are cleared first, so stats from an earlier bind never linger and the
        // empty key1 text can act as the slot-free marker below.
        this.lblPropertyKey1.text = string.Empty;
        this.lblPropertyValue1.text = string.Empty;
        this.lblPropertyKey2.text = string.Empty;
        this.lblPropertyValue2.text = string.Empty;
        EquipTemplateVO eq = info.equipTemplateVO;
        EquipBagInfo bagInfo = info.equipBagInfo;
        int attValue;
        // These three arrays are parallel and share one index: base value, growth per level and
        // localization key for attack, magic resistance, armor and hp.
        int[] attValues = new int[]
               {
                   eq.attack,
                   eq.magicResistance,
                   eq.armor,
                   eq.hp
               };
        int[] lvValues = new int[]
               {
                   eq.attackUp,
                   eq.magicResistanceUp,
                  eq.armorUp,
                  eq.hpUp
               };
        string[] strKeys = new string[]{
                   "EquipRefineType1",
                   "EquipRefineType10",
                   "EquipRefineType2",
                   "EquipRefineType3"
               };
        // This local attData shadows the field and is fetched separately from SetRefineAttInfo.
        EquipRefineInfo attData = BagDataCenter.GetEquipRefineInfoByKey(bagInfo.key);
        SuccinctTemplateVO attTemp = SuccinctTemplateVODataCenter.GetTemplateVO(eq.equipID, false);
        // Only stats with a nonzero base value are shown. The first one fills slot 1 and every
        // later one writes slot 2, so with three nonzero stats only the last of them remains in
        // slot 2.
        for (int i = 0; i < attValues.Length; i++)
        {
            if (attValues[i] != 0)
            {
                int refineType = 1;
                // The switch maps the array index to the refine property type; the default value 1
                // is never used because i stays between 0 and 3.
                switch (i)
                {
                    case 0:
                        refineType = (int)ERefineProType.RefinePro_ATK;
                        break;
                    case 1:
                        refineType = (int)ERefineProType.RefinePro_MAGICDEF;
                        break;
                    case 2:
                        refineType = (int)ERefineProType.RefinePro_PHYDEF;
                        break;
                    case 3:
                        refineType = (int)ERefineProType.RefinePro_HP;
                        break;
                    default:
                        break;
                }
                int refineValue = BagDataCenter.GetEquipmentRefineAttValue(attTemp, attData, refineType);
                if (string.IsNullOrEmpty(this.lblPropertyKey1.text))
                {
                    this.lblPropertyKey1.text = StormLocalization.Get(strKeys[i]) + ":";
                    // The shown value is base + growth × enhance level + refine bonus. For
                    // example, attack 100, attackUp 5, level 10 and refine 20 give 100 + 50 + 20 =
                    // 170.
                    this.lblPropertyValue1.text = MUtils.FormatNumber(attValues[i] + lvValues[i] * bagInfo.lv + refineValue);
                }
                else
                {
                    this.lblPropertyKey2.text = StormLocalization.Get(strKeys[i]) + ":";
                    this.lblPropertyValue2.text = MUtils.FormatNumber(attValues[i] + lvValues[i] * bagInfo.lv + refineValue);
                }
            }
        }
    }
}
