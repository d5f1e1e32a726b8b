/*
 * Holds scoreID, scoreGrade and four numbered groups of rewardType, rewardID and rewardNum ints.
 * Each group is its own set of fields rather than an array.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubScoreTemplateVO
{
    public int scoreID;
    public int scoreGrade;
    public int rewardType1;
    public int rewardID1;
    public int rewardNum1;
    public int rewardType2;
    public int rewardID2;
    public int rewardNum2;
    public int rewardType3;
    public int rewardID3;
    public int rewardNum3;
    public int rewardType4;
    public int rewardID4;
    public int rewardNum4;
}
