/*
 * Holds comRewardID, comType, comFrequency and comResult ints plus one group of rewardType,
 * rewardID and rewardNum.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetitionRewardTemplateVO
{
    public int comRewardID;
    public int comType;
    public int comFrequency;
    public int comResult;
    public int rewardType;
    public int rewardID;
    public int rewardNum;
}
