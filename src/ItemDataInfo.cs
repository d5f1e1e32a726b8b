/*
 * Orders bag items by template type, then itmeID, then count, each descending. A null argument
 * returns 1. A missing template on this item returns -1 before the other item's template is
 * checked.
 */
using System;

/// <summary>
/// 道具的itemDataInfo
/// </summary>
public class ItemDataInfo : IComparable
{
    public ItemBagInfo itemBagInfo;
    public ItemTemplateVO itemTemplateVO;

    #region IComparable 成员

    public int CompareTo(object other)
    {
        ItemDataInfo temp = (ItemDataInfo)other;
        if (temp == null)
        {
            return 1;
        }
        if (this.itemTemplateVO == null)
        {
            return -1;
        }
        if (temp.itemTemplateVO == null)
        {
            return 1;
        }
        if (this.itemTemplateVO.type == temp.itemTemplateVO.type)
        {
            if (this.itemTemplateVO.itmeID == temp.itemTemplateVO.itmeID)
            {
                if (this.itemBagInfo.count == temp.itemBagInfo.count)
                {
                    return 0;
                }
                // The result is negated so larger counts come first; 50 sorts before 3.
                return -(this.itemBagInfo.count.CompareTo(temp.itemBagInfo.count));
            }
            return -(this.itemTemplateVO.itmeID.CompareTo(temp.itemTemplateVO.itmeID));
        }
        return -(this.itemTemplateVO.type.CompareTo(temp.itemTemplateVO.type));
    }

    #endregion
}
