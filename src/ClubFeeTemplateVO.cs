/*
 * Holds a feeName string and ints for levels, cost, two reward groups, a feeReward group and a
 * ratio pair.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubFeeTemplateVO
{
    public int feeID;
    public string feeName;
    public int feeType;
    public int feeLevel;
    public int openLevel;
    public int vipLevel;
    public int costNum;
    public int clubexp;
    public int rewardType1;
    public int rewardID1;
    public int rewardNum1;
    public int rewardType2;
    public int rewardID2;
    public int rewardNum2;
    public int feeNum;
    public int feeRewardType;
    public int feeRewardID;
    public int feeRewardNum;
    /// <summary>
    /// Nothing in this class ties maxRatio to minRatio, so any ordering between them is left to the
    /// data.
    /// </summary>
    public int maxRatio;
    public int minRatio;
    public int packetPic;
}
