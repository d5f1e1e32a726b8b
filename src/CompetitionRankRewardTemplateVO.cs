/*
 * Holds ID, awardPrizes, a topLimit and lowerLimit pair, and five numbered groups of itemType,
 * itemID and itemNum.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetitionRankRewardTemplateVO
{
    public int ID;
    public int awardPrizes;
    /// <summary>
    /// No check here keeps topLimit and lowerLimit in any order.
    /// </summary>
    public int topLimit;
    public int lowerLimit;
    public int itemType1;
    public int itemID1;
    public int itemNum1;
    public int itemType2;
    public int itemID2;
    public int itemNum2;
    public int itemType3;
    public int itemID3;
    public int itemNum3;
    public int itemType4;
    public int itemID4;
    public int itemNum4;
    public int itemType5;
    public int itemID5;
    public int itemNum5;
}
