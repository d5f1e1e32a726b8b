/*
 * Holds one row of the recharge list: the charge template, the matching card state when the row is
 * a card, and whether the first-recharge bonus is used up. CompareTo puts higher isMonthCard
 * values first and orders ties by ascending template ID.
 */
using System;
using FengBao_StaticData;

public class RechargeItemData : IComparable
{
    public bool isGet;
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    public int CompareTo(object obj)
    {
        RechargeItemData dataRight = (RechargeItemData)obj;

        if (this.chargeTempVO.isMonthCard != dataRight.chargeTempVO.isMonthCard)
        {
            // The comparison is negated so larger values come first: isMonthCard 3 against 0
            // compares positive, which becomes negative, so the card row sorts ahead.
            return -1*this.chargeTempVO.isMonthCard.CompareTo(dataRight.chargeTempVO.isMonthCard);
        }
        else
        {
            if (this.chargeTempVO.ID != dataRight.chargeTempVO.ID)
            {
                return this.chargeTempVO.ID.CompareTo(dataRight.chargeTempVO.ID);
            }

            return 0;
        }
    }
}
