/*
 * Wraps one owned ornament, pairing its bag record with its static template. It also carries
 * values used to sort ornament lists: provideExp from CalculateProvideExp, a private owner weight
 * from UpdateHeroSortValue, and the public fight value. The three static comparers follow the
 * Comparison convention, where a negative result puts A first. They read these cached values, so
 * the matching update method has to run on every entry before a sort relies on them.
 */
using UnityEngine;
using System;

public class OrnamentDataInfo
{
    /// <summary>
    /// Zero for ornaments that no hero wears or whose hero cannot be found; BagListSortFunc puts
    /// larger values first.
    /// </summary>
    private long ownHeroSortValue;                        //装备英雄的排序权重

    public OrnamentsInfo OrnamentBagInfo;

    public OrnamentsTemplateVO ornamentsTempVO;

    public int fight = 0;

    /// <summary>
    /// Experience this ornament is worth as material; stays 0 until CalculateProvideExp runs, and
    /// that method leaves it unchanged when the template or bag record is missing.
    /// </summary>
    public int provideExp = 0;

    /// <summary>
    /// 计算当前装备提供的装备经验
    /// </summary>
    public void CalculateProvideExp()
    {
        if ((ornamentsTempVO == null) || (OrnamentBagInfo == null))
        {
            return;
        }

        // The upgrade table is keyed by grade and current enhance level, and its totalExp is added
        // to the base template exp. Without a matching row, only the base exp counts.
        OrnamentsUpTemplateVO ornamentsUpTemplateVO = StaticDataCenter.GetOrnamentsUpTemplateData(ornamentsTempVO.grade, OrnamentBagInfo.lv);
        if (ornamentsUpTemplateVO == null)
        {
            provideExp = ornamentsTempVO.exp;
        }
        else
        {
            provideExp = ornamentsTempVO.exp + ornamentsUpTemplateVO.totalExp;
        }
    }

    /// <summary>
    /// 装备拥有者的排序权重
    /// </summary>
    public void UpdateHeroSortValue()
    {
        if (OrnamentBagInfo.heroKey == 0)
        {
            ownHeroSortValue = 0;
        }
        else
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(OrnamentBagInfo.heroKey);
            if (heroData == null)
            {
                ownHeroSortValue = 0;
            }
            else
            {
                // The weight is copied from the wearer's own sortValue, so ornaments worn by
                // higher-weighted heroes sort first in the bag.
                ownHeroSortValue = heroData.sortValue;
            }
        }
    }

    /// <summary>
    /// 默认数据排序方法
    /// </summary>
    public static int EnhanceChooseMaterialSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        // Two experience-type items: higher grade first, then ascending ornament id.
        if (OrnamentA.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING && OrnamentB.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING)
        {
            if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
            {
                 return -1 * (OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade));
            }
            return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
        }
        else if (OrnamentA.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING || OrnamentB.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING)
        {
            // Exactly one experience-type item: the larger equipType value goes first, so where
            // experience items land depends on that enum value.
            return -1 * (OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType));
        }
        else
        {
            // 品质不同，品质高的优先
            if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
            {
                // Example: grades 4 and 3 give -1 * 1 = -1, so A comes first.
                return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
            }
            // 法宝提供经验大的排前面
            if (OrnamentA.provideExp != OrnamentB.provideExp)
            {
                return -1 * OrnamentA.provideExp.CompareTo(OrnamentB.provideExp);
            }
            // 相同最后按 ID 排序
            return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
                
        }
    }

    /// <summary>
    /// 宝物背包排序方法
    /// </summary>
    public static int BagListSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        // Owner weight decides first when either side is worn; an unworn side counts as 0, and
        // equal weights fall through.
        if (OrnamentA.OrnamentBagInfo.heroKey != 0 || OrnamentB.OrnamentBagInfo.heroKey != 0)
        {
            if (OrnamentA.ownHeroSortValue != OrnamentB.ownHeroSortValue)
            {
                return OrnamentB.ownHeroSortValue.CompareTo(OrnamentA.ownHeroSortValue);
            }
        }

        // Different types always end up ordered by ascending equipType.
        if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)      //经验类型
        {
            // 经验装备排序在最后
            if (OrnamentA.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING || OrnamentB.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING)
            {
                return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
            }
        }

        if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
        {
            return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
        }

        if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
        {
            // From here on, larger values go first: grade, then isGold, refine level and enhance
            // level, and finally the larger id.
            return OrnamentB.ornamentsTempVO.grade.CompareTo(OrnamentA.ornamentsTempVO.grade);
        }

        if (OrnamentA.ornamentsTempVO.isGold != OrnamentB.ornamentsTempVO.isGold)
        {
            return OrnamentB.ornamentsTempVO.isGold.CompareTo(OrnamentA.ornamentsTempVO.isGold);
        }

        // Refine and enhance levels are compared only when both bag records exist.
        if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.refinelv != OrnamentB.OrnamentBagInfo.refinelv)
        {
            return OrnamentB.OrnamentBagInfo.refinelv.CompareTo(OrnamentA.OrnamentBagInfo.refinelv);
        }

        if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
        {
            return OrnamentB.OrnamentBagInfo.lv.CompareTo(OrnamentA.OrnamentBagInfo.lv);
        }

        return OrnamentB.ornamentsTempVO.ornamentsID.CompareTo(OrnamentA.ornamentsTempVO.ornamentsID);
    }

    /// <summary>
    /// 宝物背包中拾取和提升的排序
    /// </summary>
    public static int PickShowSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        // Pick order: higher grade, higher enhance level, ascending equipType, higher fight, then
        // larger id.
        if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
        {
             return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
        }

        if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
        {
            return -1 * OrnamentA.OrnamentBagInfo.lv.CompareTo(OrnamentB.OrnamentBagInfo.lv);
        }

        // 类型
        if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
        {
            return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
        }
        
        //战力不同，战力高的优先
        if (OrnamentA.fight != OrnamentB.fight)
        {
            return -1 * OrnamentA.fight.CompareTo(OrnamentB.fight);
        }

        //相同最后按ID排序
        return -1 * OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
    }
}
