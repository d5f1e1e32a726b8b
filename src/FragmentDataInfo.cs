/*
 * Orders bag fragments for display. Fragments whose count reaches the template stack come first,
 * then higher grade, then higher equipID, then larger count.
 */
using System;

public class FragmentDataInfo : IComparable
{
    public ItemBagInfo fragmentBagInfo;
    public EquipTemplateVO fragmentTemplateVO;


    #region IComparable Members

    public int CompareTo(object obj)
    {
        // A null argument returns 1, so this fragment sorts after it.
        FragmentDataInfo fragmentDataInfo = (FragmentDataInfo)obj;
        if (fragmentDataInfo == null)
        {
            return 1;
        }

        // A fragment can compound when count >= stack: 20 of a stack of 20 can, 19 of 20 cannot.
        bool thisCanCompound = this.fragmentBagInfo.count >= this.fragmentTemplateVO.stack;
        bool otherCanCompound = fragmentDataInfo.fragmentBagInfo.count >= fragmentDataInfo.fragmentTemplateVO.stack;

        if (thisCanCompound == otherCanCompound)
        {
            if (this.fragmentTemplateVO.grade == fragmentDataInfo.fragmentTemplateVO.grade)
            {
                if (this.fragmentTemplateVO.equipID == fragmentDataInfo.fragmentTemplateVO.equipID)
                {
                    if (this.fragmentBagInfo.count == fragmentDataInfo.fragmentBagInfo.count)
                    {
                        return 0;
                    }
                    return -(this.fragmentBagInfo.count.CompareTo(fragmentDataInfo.fragmentBagInfo.count));
                }
                return -(this.fragmentTemplateVO.equipID.CompareTo(fragmentDataInfo.fragmentTemplateVO.equipID));
            }
            return -(this.fragmentTemplateVO.grade.CompareTo(fragmentDataInfo.fragmentTemplateVO.grade));
        }
        else
        {
            // The negated bool comparison puts true (can compound) ahead of false.
            return -(thisCanCompound.CompareTo(otherCanCompound));
        }
    }

    #endregion
}
