/*
 * Fills one grid cell of the list for choosing an ornament to equip on a hero. The cell shows the
 * quality-colored name, enhance and refine levels, the icon, a fate mark and whether a hero
 * already wears the ornament. SetInfo reads the OrnamentDataInfo carried in the grid item and ends
 * by applying the stored selection state. SetSelectedState writes that state back into the same
 * grid item, and clicks are forwarded to the configured handler by message.
 */
using UnityEngine;

/// <summary>
/// 英雄
/// </summary>
public class HeroChooseOrnamentItemCtrl : UISuperGridItemCtrl 
{
    public UILabel lblName;                     //饰品(宝物)名称
    public UILabel lblEnhanceLev;               //强化等级
    public UILabel lblStarLev;                  //精炼阶段
    public GameObject objAlreadyEquip;          //已经装备的标记
    public UILabel lblEquipHeroDes;             //装备英雄的描述
    public UIIconCtrl iconctrl;                 

    public GameObject selectedBg;               //选中背景
    public GameObject qingYuanMark;             //情缘

    public OrnamentDataInfo ornamentData;
    /// <summary>
    /// Kept so SetSelectedState can store the flag on the grid data rather than only on this
    /// reusable cell.
    /// </summary>
    private UISuperGridItemInfo gridData;


	public override void SetInfo(UISuperGridItemInfo data)
	{
		gridData = data;

        ornamentData = (OrnamentDataInfo)(data.mDataBase);

        OrnamentsTemplateVO ornamentsTempVO = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornamentsInfo = ornamentData.OrnamentBagInfo;

        // Needs HeroChooseEquimentPanel.instance and its detail page's hero to be set; the fate
        // check uses that hero's id and this ornament's template id.
        bool hasQingYuan = HeroDataCenter.IsEquimentHasFateWithHero((int)(HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.heroId), ornamentData.ornamentsTempVO.ornamentsID);
        qingYuanMark.SetActive(hasQingYuan);

        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentsTempVO.grade), StormLocalization.Get(ornamentsTempVO.nameID));
        lblEnhanceLev.text = string.Format("Lv.{0}", ornamentsInfo.lv);
        lblStarLev.text = ornamentsInfo.refinelv.ToString();

        iconctrl.SetOrnamentWithOutName(ornamentData);

        // A heroKey of 0 is treated as not worn by any hero.
        objAlreadyEquip.SetActive(ornamentsInfo.heroKey != 0);
        if (ornamentsInfo.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(ornamentsInfo.heroKey);
            if (heroData != null)
		    {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
		    }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }

        SetSelectedState( gridData.bSelectedState );
	}

    /// <summary>
    /// 设置选中状态
    /// </summary>
    public override void SetSelectedState(bool selected)
    {
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
