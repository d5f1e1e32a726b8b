/*
 * Grid cell used when choosing equipment for a hero. It marks items that have a fate with the hero
 * currently shown in HeroChooseEquimentPanel, then shows the name, enhance level, refine level,
 * icon, and which hero wears the item. Selection is written back into the grid item info, so a
 * later SetInfo restores it. Clicks are forwarded through SendMessage to the handler object and
 * method set on the base class.
 */
using UnityEngine;
/// <summary>
/// Dscription：英雄详情-装备item
/// </summary>
public class EquipmentDetailedItemCtrl : UISuperGridItemCtrl
{

    public UILabel lblName = null;
    public UILabel lblEnhanceLev = null;
    public UILabel lblStarLev = null;
    public GameObject objAlreadyEquip = null;
    public UILabel  lblEquipHeroDes = null;
    public UIIconCtrl iconctrl = null;
    public GameObject selectedBg = null;
    public GameObject qingYuanMark = null;
    public EquipDataInfo equipData = null;

    private UISuperGridItemInfo gridData = null;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.gridData = data;
        this.equipData = (EquipDataInfo)data.mDataBase;
        //设置是否是英雄的情缘
        bool isFated = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.heroId, equipData.equipBagInfo.equipId);
        qingYuanMark.SetActive(isFated);
        this.lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade), StormLocalization.Get(equipData.equipTemplateVO.nameID));
        this.lblEnhanceLev.text = string.Format("Lv.{0}", equipData.equipBagInfo.lv);
        this.lblStarLev.text = BagDataCenter.GetEquipRefineLev(this.equipData.equipBagInfo.key).ToString();
        iconctrl.SetEquipWithOutName(equipData);
        // objAlreadyEquip and the hero-name branch below both key on a nonzero heroKey.
        this.objAlreadyEquip.SetActive(equipData.equipBagInfo.heroKey != 0);
        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData hData = HeroDataCenter.GetHeroDataByHeroKey(this.equipData.equipBagInfo.heroKey);
            if (hData != null)
                this.lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(hData.heroTmpl.grade), StormLocalization.Get(hData.heroTmpl.nameType));
            else
                this.lblEquipHeroDes.text = string.Empty;
        }

        this.SetSelectedState(this.gridData.bSelectedState);
        
    }

    /// <summary>
    /// 设置素材的选择情况
    /// </summary>
    /// <param name="selected"></param>
    public override void SetSelectedState(bool selected)
    {
        // Storing the flag in gridData requires SetInfo to have run first so gridData is set. It
        // lets SetInfo reapply the state on the next bind.
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        // With DontRequireReceiver, a handler that lacks the named method is silently skipped.
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
