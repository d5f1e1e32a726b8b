/*
 * Popup showing one ornament's details. _OnOpen reads a display mode from obj[0]. For
 * SimpleOrnament and OrnamentChips, obj[1] is a template; for the two bag modes, it is an
 * OrnamentDataInfo that supplies both the template and the bag record. SetInitUI clears earlier
 * state first. SetUIInfo then fills the base block, the stat tables, the refine block (bag modes
 * only), the fated-hero grid and the description. Experience ornaments (JINGYANSHIPING) show a
 * description block in place of the scroll view. The enhance and refine buttons open the
 * strengthen panel, passing 0 or 1, and close this popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class OrnamentDetailPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Display modes passed as obj[0]. The first and third come with a template only; the other two
    /// come with an OrnamentDataInfo carrying a bag record.
    /// </summary>
    public const int SimpleOrnament = 0;
    public const int OrnamentInBag = 1;
    public const int OrnamentChips = 2;
    public const int ComposeAwardOrnament = 3;
    public UIEquipDetailGrid ornamentGrid;
    public UIScrollView scrollView;
    public UISprite spriteBG;
    /// <summary>
    /// Template of the ornament on show, set by _OnOpen from either argument form.
    /// </summary>
    [HideInInspector]
    public OrnamentsTemplateVO ornamentData;
    /// <summary>
    /// Bag record. It stays null in template-only modes, which hides the level, star, equipped hero
    /// and refine data.
    /// </summary>
    [HideInInspector]
    public OrnamentsInfo ornamentsInfo;
    /// <summary>
    /// Set only in the bag modes, and passed on by the enhance and refine buttons.
    /// </summary>
    [HideInInspector]
    public OrnamentDataInfo ornamentDataInfo;
    [HideInInspector]
    public int ornamentType;
    public const int jyOrnamentBgHeight = 270;
    public const int otherOrnamentBgHeight = 434;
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
    public UILabel lblCurProperty3;
    public UILabel lblCurValue3;
    public GameObject strengthBtn;
    public UILabel lblAddProperty1;
    public UILabel lblAddValue1;
    public UILabel lblAddProperty2;
    public UILabel lblAddValue2;
    public UILabel lblAddProperty3;
    public UILabel lblAddValue3;
    #endregion

    #region 精炼属性
    public GameObject ObjRefineAtt;
    public UIButton3 btnRefine;
    public UILabel lblRefineLv;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;
    #endregion

    #region 羁绊
    public GameObject objfatedHero;
    public UISuperGrid fatedHeroGrid;
    public GameObject fatedHeroItemPrefab;
    public UILabel description;
    //精钻的描述
    public GameObject objJYDescription;
    public UILabel jyDescription;
    #endregion

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        SetInitUI();
        // With no arguments the panel is only reset, and no section is filled.
        if (obj != null && obj.Length > 0)
        {
            // obj[0] must be an int and obj[1] must match the mode, or the casts throw.
            ornamentType = (int)obj[0];
            if (ornamentType == SimpleOrnament || ornamentType == OrnamentChips)
            {
                ornamentData = (OrnamentsTemplateVO)obj[1];
            }
            else
            {
                ornamentDataInfo = (OrnamentDataInfo)obj[1];
                ornamentData = ornamentDataInfo.ornamentsTempVO;
                // Template and bag record both come from the same OrnamentDataInfo, so they
                // describe one ornament.
                ornamentsInfo = ornamentDataInfo.OrnamentBagInfo;
            }
            SetUIInfo();
        }
    }
    public void SetInitUI()
    {
        // Hides every block that only some modes show, and nulls the template and bag record. This
        // keeps SetBaseValue and SetUIInfo from seeing the previous ornament's data.
        ObjGetAward.SetActive(false);

        ornamentData = null;
        ornamentsInfo = null;
        lblLv.gameObject.SetActive(false);
        lblStar.gameObject.SetActive(false);
        ObjRefineAtt.gameObject.SetActive(false);
        objfatedHero.SetActive(true);
        equipedHero.text = string.Empty;
    }
    /// <summary>
    /// 设置ui显示
    /// </summary>
    public void SetUIInfo()
    {
        // Experience ornaments swap the scroll view for their own description label.
        if (ornamentData.equipType == (int)EmEquipPosition.JINGYANSHIPING)
        {
            objJYDescription.SetActive(true);
            scrollView.gameObject.SetActive(false);
        }
        else
        {
            objJYDescription.SetActive(false);
            scrollView.gameObject.SetActive(true);
        }

        // Template-only modes skip SetRefineValue, so the refine block stays hidden from
        // SetInitUI.
        if (ornamentType == SimpleOrnament || ornamentType == OrnamentChips)
        {
            if (ornamentData == null)
                return;
            // These modes still show stats, per-level gains, fated heroes and description. They
            // show no level, star or equipped hero, because ornamentsInfo is null.
            SetBaseValue(ornamentData);
            SetCurAttValue(ornamentData);
            SetUpValuePerLevel(ornamentData);
            SetHeroFateValue(ornamentData);
            SetDescriptionValue(ornamentData);
        }
        else
        {
            // Bag modes need both the template and the bag record, since SetRefineValue reads the
            // bag record's refine level.
            if (ornamentData == null || ornamentsInfo == null)
                return;
            if (ornamentType == ComposeAwardOrnament)
            {
                ObjGetAward.SetActive(true);
            }
            SetBaseValue(ornamentData);
            SetCurAttValue(ornamentData);
            SetUpValuePerLevel(ornamentData);
            SetRefineValue(ornamentData);
            SetHeroFateValue(ornamentData);
            SetDescriptionValue(ornamentData);
        }
        // The grid and scroll view are refreshed only when shown, which excludes experience
        // ornaments.
        if (ornamentData.equipType != (int)EmEquipPosition.JINGYANSHIPING)
        {
            ornamentGrid.UpdateGrid();
            scrollView.ResetPosition();         
        }
    }
    /// <summary>
    /// 设置基础属性
    /// </summary>
    public void SetBaseValue(OrnamentsTemplateVO ornament)
    {
        // The ornament name's color follows its grade through the item quality color helper. The
        // equipped hero's name uses the hero quality color for that hero's own grade.
        icon.SetInfoWithJudge(null, 0, ornament.piture, ornament.grade, 0);
        lblName.text = MUtils.GetItemQualityColor(ornament.grade) + StormLocalization.Get(ornament.nameID) + "[-]";
        lblPosition.text = StormLocalization.Get("equipment" + ornament.equipType);
        // Level, star and equipped hero appear only when a bag record exists.
        if (ornamentsInfo != null)
        {
            lblLv.gameObject.SetActive(true);
            lblStar.gameObject.SetActive(true);
            // The level reads like "Lv.12", and the star label shows the refine level number
            // alone.
            lblLv.text = string.Format("Lv.{0}", ornamentsInfo.lv);
            lblStar.text = ornamentsInfo.refinelv.ToString();

            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(ornamentsInfo.heroKey);
            if (heroData != null)
            {
                // The format puts the color tag first, wraps the hero name in parentheses and
                // closes the tag with "[-]".
                equipedHero.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                // If no hero is found for the bag record's heroKey, the line stays blank.
                equipedHero.text = string.Empty;
            }
        }
    }
    /// <summary>
    /// 计算并赋值强化玩最大等级的属性
    /// </summary>
    /// <param name="ornament"></param>
    public void SetCurAttValue(OrnamentsTemplateVO ornament)
    {
        // All slots are cleared first, because the loop below treats an empty property label as a
        // free slot.
        this.lblCurProperty1.text = string.Empty;
        this.lblCurValue1.text = string.Empty;
        this.lblCurProperty2.text = string.Empty;
        this.lblCurValue2.text = string.Empty;
        this.lblCurProperty3.text = string.Empty;
        this.lblCurValue3.text = string.Empty;
        if (ornament != null)
        {
            // values and propertyType are parallel arrays, in the order attack, hp, hit, crit,
            // dodge, tenacity, block, storm.
            int[] values = new int[] { ornament.attack, ornament.hp, ornament.hit, ornament.crit, ornament.dodge, ornament.tenacity, ornament.block, ornament.storm };
            string[] propertyType = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
            for (int i = 0; i < values.Length; i++)
            {
                // Nonzero stats fill the three slots in that order; a fourth or later nonzero stat
                // is not shown.
                if (values[i] != 0)
                {
                    if (this.lblCurProperty1.text == string.Empty)
                    {
                        this.lblCurProperty1.text = StormLocalization.Get(propertyType[i]) + ":";
                        // Attack and hp (indices 0 and 1) show as whole numbers. The rest are
                        // divided by 100 and shown as a percent, so 1250 becomes "12.5%".
                        if (i > 1)
                        {
                            this.lblCurValue1.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblCurValue1.text = values[i].ToString();
                        }

                    }
                    else if (this.lblCurProperty2.text == string.Empty)
                    {
                        this.lblCurProperty2.text = StormLocalization.Get(propertyType[i]) + ":";
                        if (i > 1)
                        {
                            this.lblCurValue2.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblCurValue2.text = values[i].ToString();
                        }

                    }
                    else if (this.lblCurProperty3.text == string.Empty)
                    {
                        this.lblCurProperty3.text = StormLocalization.Get(propertyType[i]) + ":";
                        if (i > 1)
                        {
                            this.lblCurValue3.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblCurValue3.text = values[i].ToString();
                        }

                    }
                }
            }
        }
    }
    /// <summary>
    /// 计算并赋值强化玩一级的属性
    /// </summary>
    /// <param name="ornament"></param>
    public void SetUpValuePerLevel(OrnamentsTemplateVO ornament)
    {
        this.lblAddProperty1.text = string.Empty;
        this.lblAddValue1.text = string.Empty;
        this.lblAddProperty2.text = string.Empty;
        this.lblAddValue2.text = string.Empty;
        this.lblAddProperty3.text = string.Empty;
        this.lblAddValue3.text = string.Empty;
        if (ornament != null)
        {
            // Uses the same stat order, slot filling and number format as SetCurAttValue, applied
            // to the per-level gains.
            int[] values = new int[] { ornament.attackUp, ornament.hpUp, ornament.hitUp, ornament.critUp, ornament.dodgeUp, ornament.tenacityup, ornament.blockup, ornament.stormup };
            string[] propertyType = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    if (this.lblAddProperty1.text == string.Empty)
                    {
                        this.lblAddProperty1.text = StormLocalization.Get(propertyType[i]) + ":";
                        if (i > 1)
                        {
                            this.lblAddValue1.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblAddValue1.text = values[i].ToString();
                        }

                    }
                    else if (this.lblAddProperty2.text == string.Empty)
                    {
                        this.lblAddProperty2.text = StormLocalization.Get(propertyType[i]) + ":";
                        if (i > 1)
                        {
                            this.lblAddValue2.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblAddValue2.text = values[i].ToString();
                        }

                    }
                    else if (this.lblAddProperty3.text == string.Empty)
                    {
                        this.lblAddProperty3.text = StormLocalization.Get(propertyType[i]) + ":";
                        if (i > 1)
                        {
                            this.lblAddValue3.text = (values[i] / 100f).ToString() + "%";
                        }
                        else
                        {
                            this.lblAddValue3.text = values[i].ToString();
                        }

                    }
                }
            }
        }
        // The strengthen button shows only in the two bag modes, whose open call carried the
        // OrnamentDataInfo that onEnhanceClick passes on.
        strengthBtn.SetActive(ornamentType == ComposeAwardOrnament || ornamentType == OrnamentInBag);
    }
    /// <summary>
    /// 计算并赋值精炼属性
    /// </summary>
    /// <param name="ornament"></param>
    public void SetRefineValue(OrnamentsTemplateVO ornament)
    {
        //精钻没有精炼属性
        EmEquipPosition eqipPosition = (EmEquipPosition)ornament.equipType;
        // The refine block and button appear only from grade 3 up, and not for experience
        // ornaments. The labels below are filled either way.
        ObjRefineAtt.gameObject.SetActive(ornament.grade >= 3 && eqipPosition != EmEquipPosition.JINGYANSHIPING);
        btnRefine.gameObject.SetActive(ornament.grade >= 3 && eqipPosition != EmEquipPosition.JINGYANSHIPING);
        this.lblRefineProperty1.text = string.Empty;
        this.lblRefineValue1.text = string.Empty;
        this.lblRefineProperty2.text = string.Empty;
        this.lblRefineValue2.text = string.Empty;
        this.lblRefineProperty3.text = string.Empty;
        this.lblRefineValue3.text = string.Empty;
        // ornamentsInfo must be set here; SetUIInfo calls this method only on the bag path, after
        // checking it.
        this.lblRefineLv.text = string.Format("Lv.{0}", ornamentsInfo.refinelv);
        // The refine row is looked up by ornament ID and current refine level. With no row, every
        // value stays 0 and all three slots stay blank.
        OrnamentsRefineTemplateVO ornamentsRefineTemplateVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornament.ornamentsID, ornamentsInfo.refinelv);
        int[] values = new int[8];
        if (ornamentsRefineTemplateVO != null)
        {
            values[0] = ornamentsRefineTemplateVO.attackUp2;
            values[1] = ornamentsRefineTemplateVO.hpUp2;
            values[2] = ornamentsRefineTemplateVO.hitUp2;
            values[3] = ornamentsRefineTemplateVO.critUp2;
            values[4] = ornamentsRefineTemplateVO.dodgeUp2;
            values[5] = ornamentsRefineTemplateVO.tenacityup2;
            values[6] = ornamentsRefineTemplateVO.blockUp2;
            values[7] = ornamentsRefineTemplateVO.stormUp2;
        }
        string[] propertyType = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
        // Unlike the two tables above, every refine value, attack and hp included, is divided by
        // 100 and shown as a percent; 300 becomes "3%".
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] != 0)
            {
                if (string.IsNullOrEmpty(this.lblRefineProperty1.text))
                {
                    this.lblRefineProperty1.text = StormLocalization.Get(propertyType[i]) + ":";
                    this.lblRefineValue1.text = (values[i] / 100f).ToString() + "%";

                }
                else if (string.IsNullOrEmpty(this.lblRefineProperty2.text))
                {
                    this.lblRefineProperty2.text = StormLocalization.Get(propertyType[i]) + ":";
                    this.lblRefineValue2.text = (values[i] / 100f).ToString() + "%";

                }
                else if (string.IsNullOrEmpty(this.lblRefineProperty3.text))
                {
                    this.lblRefineProperty3.text = StormLocalization.Get(propertyType[i]) + ":";
                    this.lblRefineValue3.text = (values[i] / 100f).ToString() + "%";

                }
            }
        }
    }
    /// <summary>
    /// 赋值羁绊信息
    /// </summary>
    /// <param name="ornament"></param>
    public void SetHeroFateValue(OrnamentsTemplateVO ornament)
    {
        // Reads this.ornamentData rather than the parameter; SetUIInfo passes that same object.
        List<EuipmentsFatedHeroData> fatedEquipHeroInfoList = HeroDataCenter.GetEquipmentsFatedHeros(this.ornamentData.ornamentsID);
        // Owned heroes come first. List.Sort is not stable, so the order within the owned and
        // unowned groups is not kept. An empty list hides the whole block.
        fatedEquipHeroInfoList.Sort(EuipmentsFatedHeroData.CompaireFunc);
        if (fatedEquipHeroInfoList.Count == 0)
        {
            this.objfatedHero.SetActive(false);
        }
        else
        {
            this.objfatedHero.SetActive(true);

            this.fatedHeroGrid.SetInfoList<EuipmentsFatedHeroData>(fatedEquipHeroInfoList, fatedHeroItemPrefab);
        }
    }
    /// <summary>
    /// 赋值描述信息
    /// </summary>
    /// <param name="ornament"></param>
    public void SetDescriptionValue(OrnamentsTemplateVO ornament)
    {
        // Both labels get the same text, and whichever block SetUIInfo left active shows it.
        this.jyDescription.text = StormLocalization.Get(ornament.ornamentsTypeID);
        this.description.text = StormLocalization.Get(ornament.ornamentsTypeID);

    }
    /// <summary>
    /// 强化
    /// </summary>
    public void onEnhanceClick()
    {
        // Blocked until function 14 is open, with a notice taken from that function's clickTips
        // entry.
        if (RoleDataCenter.IsFunctionOpened(14) == false)
        {
            NewFunctionTemplateVO newFunctionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(14, true);

            MUtils.ShowNotice(StormLocalization.Get(newFunctionTemplateVO.clickTips));
            return;
        }
        if (this.ornamentDataInfo != null)
        {
            // Opens the strengthen panel with the stored OrnamentDataInfo and 0. The popup closes
            // even when nothing is stored.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", this.ornamentDataInfo, 0);
        }
        this.CloseClick();
    }
    /// <summary>
    /// 精炼
    /// </summary>
    public void onRefineClick()
    {
        if (RoleDataCenter.IsFunctionOpened(14) == false)
        {
            NewFunctionTemplateVO newFunctionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(14, true);

            MUtils.ShowNotice(StormLocalization.Get(newFunctionTemplateVO.clickTips));
            return;
        }
        if (this.ornamentDataInfo != null)
        {
            // Same as enhance, but passes 1 instead of 0.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", this.ornamentDataInfo, 1);
        }
        this.CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
