/*
 * Holds awardGrade, string and ID pairs for grade type and reward content, one group of awardType,
 * awardID and awardNum, drawNum and weight.
 */
using System;
using UnityEngine;

[Serializable]
public class LuckDrawTemplateVO
{
    public int awardGrade;
    public string awardGradeType;
    public string awardGradeTypeID;
    public int awardType;
    public int awardID;
    public int awardNum;
    public string rewardContent;
    public string rewardContentID;
    public int drawNum;
    public int weight;
}
