/*
 * Shows an equipment piece: its icon, name, slot, up to two attributes with their per-level
 * growth, the heroes tied to it by fate, and its description. _OnOpen resets the bag-only fields,
 * reads the template and the optional bag entry from its arguments, then fills each section in
 * turn. SetBaseValue and SetAttValue read equipDataInfo, so it must be set before they run.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Equipment detail panel. The open arguments are the equipment's template id, then optionally the
/// key of the piece in the bag (its level, refining and wearer are shown) and whether the piece has
/// just been composed (the award mark is shown); a key of 0 shows the template only.
/// </summary>
public class EquipDetailPanel : UIPanelCtrlBase
{
    public UIEquipDetailGrid equipGrid;
    public UIScrollView scrollView;
    public GameObject ObjGetAward;
    public UIIconCtrl icon;
    public UILabel lblName;
    public UILabel lblPosition;
    public UILabel lblLv;
    public UILabel lblStar;
    public UILabel equipedHero;

    #region 基础属性
    public UILabel lblCurProperty1;
    public UILabel lblCurValue1;
    public UILabel lblCurProperty2;
    public UILabel lblCurValue2;
    public UILabel lblAddProperty1;
    public UILabel lblAddValue1;
    public UILabel lblAddProperty2;
    public UILabel lblAddValue2;
    #endregion

    #region 羁绊
    public GameObject objfatedHero;
    public UISuperGrid fatedHeroGrid;
    public GameObject fatedHeroItemPrefab;
    public UILabel description;
    #endregion

    [HideInInspector]
    public EquipTemplateVO equipData;
    [HideInInspector]
    public EquipDataInfo equipDataInfo;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Bag-only labels start hidden and blank, so a template-only open shows nothing left over
        // from the previous piece.
        ObjGetAward.SetActive(false);
        lblLv.gameObject.SetActive(false);
        lblStar.gameObject.SetActive(false);
        equipedHero.text = string.Empty;
        // SetAttValue reads a null entry as level 0 with no refining.
        equipDataInfo = null;
        if (obj == null || obj.Length == 0)
        {
            return;
        }
        equipData = StaticDataCenter.GetEquipTemplateVO((int)obj[0]);
        // obj[0] must be a boxed int and obj[1] a boxed long; unboxing a boxed int as long throws
        // InvalidCastException.
        if (obj.Length > 1 && (long)obj[1] != 0)
        {
            equipDataInfo = BagDataCenter.GetEquipByKey((long)obj[1]);
        }
        if (obj.Length > 2)
        {
            ObjGetAward.SetActive((bool)obj[2]);
        }
        if (equipData == null)
        {
            return;
        }
        // UpdateGrid and ResetPosition run last, after every section has its new content.
        SetBaseValue(equipData);
        SetAttValue(equipData);
        SetHeroFateValue(equipData);
        description.text = StormLocalization.Get(equipData.typeID);
        equipGrid.UpdateGrid();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// 设置基础属性
    /// </summary>
    public void SetBaseValue(EquipTemplateVO equip)
    {
        // An isGold of 1 is passed as true; any other value is passed as false.
        icon.SetInfoWithJudge(null, 0, equip.piture, equip.grade, 0, null, equip.isGold == 1);
        lblName.text = MUtils.GetHeroQualityColor(equip.grade) + StormLocalization.Get(equip.nameID) + "[-]";
        // The slot name uses the key "equipment" followed by equipType; for example, type 2 reads
        // "equipment2".
        lblPosition.text = StormLocalization.Get("equipment" + equip.equipType);
        if (equipDataInfo != null)
        {
            lblLv.gameObject.SetActive(true);
            lblStar.gameObject.SetActive(true);
            lblLv.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
            // The star label shows the refine level from BagDataCenter, not a template field.
            lblStar.text = BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key).ToString();

            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipDataInfo.equipBagInfo.heroKey);
            // A piece that is not worn, or whose heroKey finds no hero, keeps the empty wearer
            // text set in _OnOpen.
            if (heroData != null)
            {
                equipedHero.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
        }
    }

    /// <summary>
    /// The attributes the piece has now (base, its level's growth and its refining) and their
    /// growth per level; at most two, in the order attack, magic resistance, armor, hp.
    /// </summary>
    public void SetAttValue(EquipTemplateVO equip)
    {
        UILabel[] curProperty = { lblCurProperty1, lblCurProperty2 };
        UILabel[] curValue = { lblCurValue1, lblCurValue2 };
        UILabel[] addProperty = { lblAddProperty1, lblAddProperty2 };
        UILabel[] addValue = { lblAddValue1, lblAddValue2 };
        // All eight labels are cleared first, so slots beyond the attributes found stay blank.
        for (int i = 0; i < curProperty.Length; i++)
        {
            curProperty[i].text = string.Empty;
            curValue[i].text = string.Empty;
            addProperty[i].text = string.Empty;
            addValue[i].text = string.Empty;
        }
        int[] values = { equip.attack, equip.magicResistance, equip.armor, equip.hp };
        int[] upValues = { equip.attackUp, equip.magicResistanceUp, equip.armorUp, equip.hpUp };
        int[] refineTypes = { (int)ERefineProType.RefinePro_ATK, (int)ERefineProType.RefinePro_MAGICDEF, (int)ERefineProType.RefinePro_PHYDEF, (int)ERefineProType.RefinePro_HP };
        string[] propertyType = { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };
        // Without a bag entry, lv is 0 and refineInfo is null, so the value is the base plus
        // whatever GetEquipmentRefineAttValue returns for null.
        int lv = equipDataInfo != null ? equipDataInfo.equipBagInfo.lv : 0;
        EquipRefineInfo refineInfo = equipDataInfo != null ? BagDataCenter.GetEquipRefineInfoByKey(equipDataInfo.equipBagInfo.key) : null;
        // With must false, a piece with no refining template gives null without an error log.
        SuccinctTemplateVO succinct = SuccinctTemplateVODataCenter.GetTemplateVO(equip.equipID, false);
        int n = 0;
        // Zero-valued attributes are skipped, and the loop stops once two slots are filled. For
        // example, attack 0, magic resistance 40, armor 30 and hp 500 shows only magic resistance
        // and armor.
        for (int i = 0; i < values.Length && n < curProperty.Length; i++)
        {
            if (values[i] == 0)
            {
                continue;
            }
            int refineValue = BagDataCenter.GetEquipmentRefineAttValue(succinct, refineInfo, refineTypes[i]);
            curProperty[n].text = StormLocalization.Get(propertyType[i]) + ":";
            // For example, attack 100 with attackUp 5 at lv 10 and 20 from refining gives 100 + 50
            // + 20 = 170.
            curValue[n].text = MUtils.FormatNumber(values[i] + upValues[i] * lv + refineValue);
            addProperty[n].text = StormLocalization.Get(propertyType[i]) + ":";
            addValue[n].text = upValues[i].ToString();
            n++;
        }
    }

    /// <summary>
    /// 赋值羁绊信息
    /// </summary>
    public void SetHeroFateValue(EquipTemplateVO equip)
    {
        List<EuipmentsFatedHeroData> fatedEquipHeroInfoList = HeroDataCenter.GetEquipmentsFatedHeros(equip.equipID);
        // An empty list hides the section without touching the grid.
        fatedEquipHeroInfoList.Sort(EuipmentsFatedHeroData.CompaireFunc);
        objfatedHero.SetActive(fatedEquipHeroInfoList.Count > 0);
        if (fatedEquipHeroInfoList.Count > 0)
        {
            fatedHeroGrid.SetInfoList<EuipmentsFatedHeroData>(fatedEquipHeroInfoList, fatedHeroItemPrefab);
        }
    }

    public void OnClick()
    {
        // OnClick only closes the panel.
        CloseClick();
    }
}
