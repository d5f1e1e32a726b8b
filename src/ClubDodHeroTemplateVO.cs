/*
 * Holds numid, heroIconNum, seven change ints and three numbered reward groups as plain
 * serializable data.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubDodHeroTemplateVO
{
    public int numid;
    public int heroIconNum;
    /// <summary>
    /// These are seven separate fields, not an array, so each one is read by name.
    /// </summary>
    public int change1;
    public int change2;
    public int change3;
    public int change4;
    public int change5;
    public int change6;
    public int change7;
    public int rewardType1;
    public int rewardID1;
    public int rewardNum1;
    public int rewardType2;
    public int rewardID2;
    public int rewardNum2;
    public int rewardType3;
    public int rewardID3;
    public int rewardNum3;
}
