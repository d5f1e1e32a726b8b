/*
 * Fills one row of the ornament bag detail list: quality-colored name, enhance level, icon, which
 * hero wears the ornament, and two stat blocks for enhancement and refinement, each with its own
 * button. SetInfo does nothing when the template or bag record is missing. Otherwise it fills the
 * header and then calls SetStrengthPropertyAttData and SetRefinePropertyAttData, which reset their
 * labels and write up to three non-zero stats in a fixed stat order. Both buttons open the same
 * strengthen-and-refine panel with different mode arguments, and tapping the icon opens the global
 * ornament detail panel.
 */
using UnityEngine;
using System;


public class OrnamentDetailedItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;                         //名称
    public UILabel lblLevel;                        //强化等级
    public GameObject objAlreadyEquip;              //已被装备的标记
    public UILabel lblEquipHeroDes;                 //装备英雄的描述
    public UIIconCtrl equipIcon;                    //饰品(宝物)图片
    public UIButton btnQiangHua;                    //强化按钮
    public UIButton btnJinLian;                     //精炼按钮

    #region 强化属性

    public GameObject strengthInfoObj;              //强化信息物体（需要激活和失活，所以只好用物体进行包裹）
    public UILabel lblStrengthLv;                   //强化等级
    public UILabel lblStrengthProperty1;            //强化出来的属性
    public UILabel lblStrengthAddValue1;            //强化出来的属性值
    public UILabel lblStrengthProperty2;
    public UILabel lblStrengthAddValue2;
    public UILabel lblStrengthProperty3;
    public UILabel lblStrengthAddValue3;

    #endregion

    #region 精炼属性

    public GameObject refineInfoObj;                 //精炼信息物体（需要激活和失活，所以只好用物体进行包裹）
    public UILabel lblRefineLv;                     //精炼等级
    public UILabel lblRefineProperty1;              //精炼出来的属性
    public UILabel lblRefineValue1;                 //精炼出来的属性值
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;

    #endregion


    public OrnamentDataInfo ornamentData;           //当前饰品/宝物数据
    private int consume;                            // 精炼所需铜钱

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The grid item must carry an OrnamentDataInfo, because the cast throws for any other
        // type.
        ornamentData = (OrnamentDataInfo)data.mDataBase;

        OrnamentsTemplateVO ornamentsTempVO = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornamentsInfo = ornamentData.OrnamentBagInfo;

        if (ornamentsTempVO != null && ornamentsInfo != null)
        {
            equipIcon.SetOrnamentWithOutName(ornamentData);                                //加载图片

            // The name and level labels are optional and are skipped when not assigned.
            if (lblName != null)
            {
                // Quality color prefix from the template grade, then the localized name, then [-]
                // to end the color.
                lblName.text = MUtils.GetHeroQualityColor(ornamentsTempVO.grade) + StormLocalization.Get(ornamentsTempVO.nameID) + "[-]";
            }
            if (lblLevel != null)
            {
                lblLevel.text = "Lv." + ornamentsInfo.lv;
            }

            // A heroKey of 0 means unworn; a worn ornament whose hero lookup fails shows an empty
            // description.
            objAlreadyEquip.SetActive(ornamentData.OrnamentBagInfo.heroKey != 0);   //装备对象是否激活
            if (ornamentData.OrnamentBagInfo.heroKey != 0)
            {
                HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(ornamentData.OrnamentBagInfo.heroKey);
                if (heroData != null)
                {
                    // Color prefix from the hero's grade, then the hero name in parentheses,
                    // closed by [-].
                    lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
                }
                else
                {
                    lblEquipHeroDes.text = string.Empty;
                }
            }

            // Both blocks read ornamentData, so it must be assigned above before these calls.
            SetStrengthPropertyAttData();                       //设置强化属性数据
            SetRefinePropertyAttData();                         //设置精炼属性数据
        }
    }

    /// <summary>
    /// 设置强化属性数据,通过表的数据
    /// </summary>
    public void SetStrengthPropertyAttData()
    {
        // equipType is stored as an int and cast to EmEquipPosition for the check.
        EmEquipPosition equipPosition = (EmEquipPosition)(ornamentData.ornamentsTempVO.equipType);
        // The experience type hides both the block and its button, but the labels below are still
        // filled.
        if (equipPosition == EmEquipPosition.JINGYANSHIPING)                                     //经验石不显示强化信息
        {
            strengthInfoObj.SetActive(false);
            btnQiangHua.gameObject.SetActive(false);
        }
        else
        {
            strengthInfoObj.SetActive(true);
            btnQiangHua.gameObject.SetActive(true);
        }

        // Labels are reset first because the loop finds the next free slot by checking for an
        // empty value label.
        lblStrengthLv.text = "Lv.0";

        lblStrengthProperty1.text = string.Empty;
        lblStrengthAddValue1.text = string.Empty;

        lblStrengthProperty2.text = string.Empty;
        lblStrengthAddValue2.text = string.Empty;

        lblStrengthProperty3.text = string.Empty;
        lblStrengthAddValue3.text = string.Empty;

        OrnamentsTemplateVO ornamentsTemplateVO = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornamentInfo = ornamentData.OrnamentBagInfo;
        // Without a template or bag record, the block keeps Lv.0 and empty stat lines.
        if (ornamentsTemplateVO != null && ornamentInfo != null)
        {
            lblStrengthLv.text = "Lv." + ornamentInfo.lv;

            //该饰品/宝物 每级的属性增长
            Int32[] ornAttUp = new Int32[8] {
                    ornamentsTemplateVO.attackUp,           //每级攻击力
                    ornamentsTemplateVO.hpUp,               //每级生命上限
                    ornamentsTemplateVO.hitUp,              //每级命中
                    ornamentsTemplateVO.critUp,             //每级暴击
                    ornamentsTemplateVO.dodgeUp,            //每级闪避
                    ornamentsTemplateVO.tenacityup,         //每级韧性
                    ornamentsTemplateVO.blockup,            //每级招架
                    ornamentsTemplateVO.stormup             //每级格挡
            };

            //该饰品/宝物 的初始属性
            Int32[] ornAtt = new Int32[8] {
                    ornamentsTemplateVO.attack,     //攻击力
                    ornamentsTemplateVO.hp,         //生命上限
                    ornamentsTemplateVO.hit,        //命中
                    ornamentsTemplateVO.crit,       //暴击
                    ornamentsTemplateVO.dodge,      //闪避
                    ornamentsTemplateVO.tenacity,   //韧性
                    ornamentsTemplateVO.block,      //招架
                    ornamentsTemplateVO.storm       //格挡
            };

            // The name keys follow the same index order as the per-level and base arrays, so entry
            // i names the same stat in all three; keep the three orders in step when adding a
            // stat.
            String[] attKeyAry = new String[] {     //属性名称
                "EquipRefineType1", "EquipRefineType3",         //攻击、生命
                "EquipRefineType7", "EquipRefineType4", 
                "EquipRefineType6", "EquipRefineType5",
                "EquipRefineType8", "EquipRefineType9"
            };

            // A stat is listed only when its per-level growth is non-zero, even if its base value
            // is not. Slots fill in index order, and stats past the third are dropped.
            for (int i = 0; i < 8; i++)         //遍历每条属性增长数据
            {
                if (ornAttUp[i] != 0)
                {
                    // Each stat goes into the first slot whose value label is still empty.
                    if (lblStrengthAddValue1.text == string.Empty)      //第一条属性
                    {
                        lblStrengthProperty1.text = StormLocalization.Get(attKeyAry[i]) + ":";
                        if (i > 1)      //变成胜率、暴击等属性是按比例(1/10000)进行加成的，所以要做除以100的处理，变成用户阅览用的1/100
                        {
                            // Example: base crit 500 and growth 50 at level 10 give 500 + 50 * 10
                            // = 1000, shown as 10%; attack and hp (indices 0 and 1) are shown as
                            // whole numbers.
                            lblStrengthAddValue1.text = ((((float)(ornAtt[i] + ornAttUp[i] * ornamentInfo.lv)) / 100.0f) + "%");
                        }
                        else
                        {
                            lblStrengthAddValue1.text = (ornAtt[i] + ornAttUp[i] * ornamentInfo.lv).ToString();
                        }
                        // continue stops one stat from filling more than one slot.
                        continue;
                    }

                    if (lblStrengthAddValue2.text == string.Empty)      //第二条属性
                    {
                        lblStrengthProperty2.text = StormLocalization.Get(attKeyAry[i]) + ":";
                        if (i > 1)      //变成胜率、暴击等属性是按比例(1/10000)进行加成的，所以要做除以100的处理，变成用户阅览用的1/100
                        {
                            lblStrengthAddValue2.text = ((((float)(ornAtt[i] + ornAttUp[i] * ornamentInfo.lv)) / 100.0f) + "%");
                        }
                        else
                        {
                            lblStrengthAddValue2.text = (ornAtt[i] + ornAttUp[i] * ornamentInfo.lv).ToString();
                        }
                        continue;
                    }

                    if (lblStrengthAddValue3.text == string.Empty)      //第三条属性
                    {
                        lblStrengthProperty3.text = StormLocalization.Get(attKeyAry[i]) + ":";
                        if (i > 1)      //变成胜率、暴击等属性是按比例(1/10000)进行加成的，所以要做除以100的处理，变成用户阅览用的1/100
                        {
                            lblStrengthAddValue3.text = ((((float)(ornAtt[i] + ornAttUp[i] * ornamentInfo.lv)) / 100.0f) + "%");
                        }
                        else
                        {
                            lblStrengthAddValue3.text = (ornAtt[i] + ornAttUp[i] * ornamentInfo.lv).ToString();
                        }
                        continue;
                    }
                }
            }   //for
        }       //if 有相关数据
    }

    /// <summary>
    /// 设置精炼属性数据（只有3策及以上才有）
    /// </summary>
    public void SetRefinePropertyAttData()
    {
        EmEquipPosition equipPosition = (EmEquipPosition)(ornamentData.ornamentsTempVO.equipType);
        // Refinement shows only for grade 3 and above and never for the experience type, so grade
        // 2 hides it and grade 3 shows it; the labels are still filled when the block is hidden.
        if (ornamentData.ornamentsTempVO.grade < 3 || equipPosition == EmEquipPosition.JINGYANSHIPING)        //只有3策才有的
        {
            refineInfoObj.SetActive(false);
            btnJinLian.gameObject.SetActive(false);
        }
        else
        {
            refineInfoObj.SetActive(true);
            btnJinLian.gameObject.SetActive(true);
        }

        // 重置显示数据
        lblRefineLv.text = "0";

        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;

        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;

        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;

        OrnamentsTemplateVO ornamentsTemplateVO = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornamentInfo = ornamentData.OrnamentBagInfo;
        // The refine row is looked up by ornament id and current refine level; with no row, every
        // value stays 0 and no stat line appears.
        OrnamentsRefineTemplateVO refinePropertyAttribute
            = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsTemplateVO.ornamentsID, ornamentInfo.refinelv);

        // Shown as a bare number, unlike the Lv. prefix of the enhance block.
        lblRefineLv.text = ornamentInfo.refinelv.ToString();

        Int32[] ornatt = new Int32[8];
        if (refinePropertyAttribute != null)
        {
            ornatt[0] = refinePropertyAttribute.attackUp2;
            ornatt[1] = refinePropertyAttribute.hpUp2;
            ornatt[2] = refinePropertyAttribute.hitUp2;
            ornatt[3] = refinePropertyAttribute.critUp2;
            ornatt[4] = refinePropertyAttribute.dodgeUp2;
            ornatt[5] = refinePropertyAttribute.tenacityup2;
            ornatt[6] = refinePropertyAttribute.blockUp2;
            ornatt[7] = refinePropertyAttribute.stormUp2;
        }

        string[] attKeyAry = new String[] {     //属性名称
                "EquipRefineType1", "EquipRefineType3", 
                "EquipRefineType7", "EquipRefineType4", 
                "EquipRefineType6", "EquipRefineType5",
                "EquipRefineType8", "EquipRefineType9"
            };

        // Unlike the enhance block, every refine stat, attack and hp included, is shown as value /
        // 100 with a percent sign, so 250 reads as 2.5%.
        for (int i = 0; i < ornatt.Length; i++) 
        {
            if (ornatt[i] != 0)         //有该条属性 
            {
                // Free slots are found by an empty property label, which the reset above
                // guarantees.
                if (string.IsNullOrEmpty(lblRefineProperty1.text))          //第一条
                {
                    lblRefineProperty1.text = StormLocalization.Get(attKeyAry[i])+":";
                    lblRefineValue1.text = ((((float)(ornatt[i]))/100.0f)+"%");         //除以100 是为了符合用户阅览的数值
                    continue;
                }

                if (string.IsNullOrEmpty(lblRefineProperty2.text))          //第二条
                {
                    lblRefineProperty2.text = StormLocalization.Get(attKeyAry[i]) + ":";
                    lblRefineValue2.text = ((((float)(ornatt[i])) / 100.0f) + "%");
                    continue;
                }

                if (string.IsNullOrEmpty(lblRefineProperty3.text))          //第三条
                {
                    lblRefineProperty3.text = StormLocalization.Get(attKeyAry[i]) + ":";
                    lblRefineValue3.text = ((((float)(ornatt[i])) / 100.0f) + "%");
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// 点击强化按钮，打开强化界面
    /// </summary>
    public void OnBtnQiangHuaClicked()
    {
        // Both button handlers do nothing until SetInfo has assigned ornamentData.
        if (ornamentData != null)
        {
            // The enhance button passes 0 and the refine button passes 1 as the panel's mode
            // argument, along with this row's ornament data.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", ornamentData, 0);
        }
    }

    /// <summary>
    /// 点击精炼按钮，打开精炼界面
    /// </summary>
    public void OnBtnJingLianClicked()
    {
        if (ornamentData != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", ornamentData, 1);
        }
    }

    /// <summary>
    /// 打开饰品(宝物)详情页
    /// </summary>
    public void OnIconClicked(UIIconCtrl icon)
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", 1, ornamentData);     //打开宝物详情界面
    }

    /// <summary>
    /// 前往聚宝盆
    /// </summary>
    private void GoToJuBaoPen()
    {
        Debug.Log("前往聚宝盆功能快速获取铜钱,但是这里还没实现的。");
    }
}
