/*
 * Holds ID, layer and wave with heroLv, grade, heroNum, fightingForce and star. It also holds two
 * numbered reward groups, three rewardLayer groups, and condition, conditionType and heroStar, all
 * as ints.
 */
using System;
using UnityEngine;

[Serializable]
public class EndlessDekaronTemplateVO
{
    public int ID;
    public int layer;
    public int wave;
    public int heroLv;
    public int grade;
    public int heroNum;
    public int fightingForce;
    public int star;
    public int rewardType1;
    public int rewardID1;
    public int rewardNum1;
    public int rewardType2;
    public int rewardID2;
    public int rewardNum2;
    /// <summary>
    /// These rewardLayer groups are separate fields from the reward groups above.
    /// </summary>
    public int rewardLayerType1;
    public int rewardLayerID1;
    public int rewardLayerNum1;
    public int rewardLayerType2;
    public int rewardLayerID2;
    public int rewardLayerNum2;
    public int rewardLayerType3;
    public int rewardLayerID3;
    public int rewardLayerNum3;
    public int condition;
    public int conditionType;
    public int heroStar;
}
