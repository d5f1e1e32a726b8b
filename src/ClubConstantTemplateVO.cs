/*
 * Holds twenty-seven public int values in one [Serializable] class with no methods or checks, so
 * it is plain data that other code fills and reads field by field.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubConstantTemplateVO
{
    public int clubConstID;
    public int createLv;
    public int createVip;
    public int createMoney;
    public int logNumMax;
    public int offLine;
    public int dismiss;
    public int costMoney;
    public int sendFeeLimit;
    public int getFeeLimit;
    public int clubFeeTime;
    public int battleTime;
    public int closeTime;
    public int helpNum;
    public int accreditNum;
    public int clubShopRefreshTime;
    public int clubGrabShopRefreshTime;
    public int getContribution;
    public int clubBattleNum;
    public int clubBattleCost;
    /// <summary>
    /// feeDeleteTime and feeDeleteTime2 are two separate ints, and nothing here links them, so each
    /// must be set on its own.
    /// </summary>
    public int feeDeleteTime;
    public int feeDeleteTime2;
    public int feeMsgNum;
    public int clubFbHelpTipNum;
    public int deputyHeadCount;
    public int noticeCount;
    public int declarationCount;
}
