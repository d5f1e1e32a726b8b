/*
 * Holds ID, lv and heroID, nine stat ints from hp to fightingForce, and five numbered reward
 * groups.
 */
using System;
using UnityEngine;

[Serializable]
public class MysticalTemplateVO
{
    public int ID;
    public int lv;
    public int heroID;
    public int hp;
    public int attack;
    public int armor;
    public int magicResistance;
    public int crit;
    public int hit;
    public int dodge;
    public int block;
    public int fightingForce;
    /// <summary>
    /// The five reward groups are fifteen separate ints, and any group the data leaves unset stays
    /// 0 on a new instance.
    /// </summary>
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
    public int rewardType5;
    public int rewardID5;
    public int rewardNum5;
}
