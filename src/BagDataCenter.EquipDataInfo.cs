/*
 * Wraps one equipment's bag record and template, and gives a power score and two orderings for
 * equipment lists. EquipBagListSortFunc compares field by field and can be passed as a Comparison.
 * CompareTo instead compares the packed sortValue, so UpdateSortValue must run on every item
 * before sorting through IComparable. UpdateSortValue also fills ownHeroSortValue, which both
 * orderings read.
 */
using System;

public class EquipDataInfo : IComparable
{
    public int fight;
    public EquipBagInfo equipBagInfo;
    public EquipTemplateVO equipTemplateVO;
    //排序值
    private long sortValue;
    //所属武将排序值
    private long ownHeroSortValue;
    
    /// <summary>
    /// When either item has a nonzero heroKey, the higher ownHeroSortValue comes first; items
    /// without a hero hold 0. After that: equipType ascending, then grade, refine level, level and
    /// equipId, each descending.
    /// </summary>
    public static int EquipBagListSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
    {
        if (equipA.equipBagInfo.heroKey != 0 || equipB.equipBagInfo.heroKey != 0)
        {
            if (equipB.ownHeroSortValue != equipA.ownHeroSortValue)
            {
                return equipB.ownHeroSortValue.CompareTo(equipA.ownHeroSortValue);
            }
        }
        if (equipA.equipTemplateVO.equipType != equipB.equipTemplateVO.equipType)
        {
            return equipA.equipTemplateVO.equipType.CompareTo(equipB.equipTemplateVO.equipType);
        }
        if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
        {
            return equipB.equipTemplateVO.grade.CompareTo(equipA.equipTemplateVO.grade);
        }

        int levA = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
        int levB = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
        if (levA != levB)
        {
            return levB.CompareTo(levA);
        }

        if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
        {
            return equipB.equipBagInfo.lv.CompareTo(equipA.equipBagInfo.lv);
        }
        if (equipA.equipBagInfo.equipId != equipB.equipBagInfo.equipId)
        {
            return equipB.equipBagInfo.equipId.CompareTo(equipA.equipBagInfo.equipId);
        }
        return 0;
    }

    public void UpdateSortValue()
    {
        sortValue = 0;
        // Bits 0-5 hold 10 - equipType, bits 6-15 the level, bits 16-20 the grade and bit 21
        // whether a hero is set. The fields stay apart only while each value fits its width.
        // Example: type 2, lv 30, grade 4, with a hero gives 8 | 1920 | 262144 | 2097152 =
        // 2361224.
        sortValue |= GetSortValue(10 - equipTemplateVO.equipType, 00);
        sortValue |= GetSortValue(equipBagInfo.lv, 06); //支持100等级
        sortValue |= GetSortValue(equipTemplateVO.grade, 16);
        sortValue |= GetSortValue(equipBagInfo.heroKey > 0 ? 1 : 0, 21);
        if (equipBagInfo.heroKey == 0)
        {
            this.ownHeroSortValue = 0;
        }
        else
        {
            // An item whose hero cannot be found ranks like one with no hero.
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipBagInfo.heroKey);
            if (heroData == null)
            {
                this.ownHeroSortValue = 0;
            }
            else
            {
                this.ownHeroSortValue = heroData.sortValue;
            }
        }
    }

    /// <summary>
    /// 按权重移位得到排序值
    /// </summary>
    protected long GetSortValue(int value , int weight)
    {
        // An out-of-range weight logs an error and returns 0, which adds nothing when ORed into
        // sortValue.
        if ((weight < 0) || (weight >= 63))
        {
            UnityEngine.Debug.LogError("权重应该大于等于0 小于 62  weight : " + weight);
            return 0;
        }
        long ret = value;
        ret <<= weight;
        return ret;
    }

    public int GetEquipPower()
    {
        // Each stat is its base plus lv times its per-level gain. Attack counts 10x, armor and
        // magic resistance 2.5x (the integer division truncates), and hp 1x. Example at lv 5:
        // attack 10+5*2=20 gives 200, armor 3+5*1=8 gives 20, hp 100+5*10=150, for a total of 370.
        int ret = (equipTemplateVO.attack + equipBagInfo.lv * equipTemplateVO.attackUp) * 10
            + (equipTemplateVO.armor + equipBagInfo.lv * equipTemplateVO.armorUp) * 5 / 2
            + (equipTemplateVO.magicResistance + equipBagInfo.lv * equipTemplateVO.magicResistanceUp) * 5 / 2
            + equipTemplateVO.hp + equipBagInfo.lv * equipTemplateVO.hpUp;
        return ret;
    }
    #region IComparable Members

    public int CompareTo(object obj)
    {
        EquipDataInfo equipDataInfo =(EquipDataInfo) obj;
        if (equipDataInfo == null)
        {
            return 1;
        }
        // The result is negated so a higher sortValue comes first: items with a hero, then higher
        // grade, higher level and lower equipType. Ties put the higher ownHeroSortValue first.
        if (this.sortValue == equipDataInfo.sortValue)
        {
            return -(this.ownHeroSortValue.CompareTo(equipDataInfo.ownHeroSortValue));
        }

        return -(this.sortValue.CompareTo(equipDataInfo.sortValue));
    }

    #endregion
}
