/*
 * Holds one entry of ints and strings. Several values, such as bonusType, battleMode,
 * battleAwards, targetDes and openWeek, are stored as raw strings, so any parsing of them is left
 * to the code that reads them.
 */
using System;
using UnityEngine;

[Serializable]
public class DailyInstanceTemplateVO
{
    public int ID;
    public string instanceName1;
    public string instanceNameID1;
    public string instanceName2;
    public string instanceNameID2;
    public int instanceType;
    public int icon;
    public int icon2;
    public int backgroundpic;
    public int background;
    public int level;
    public int openLv;
    public int showLv;
    public int battleID;
    public int rewardType;
    public string bonusType;
    public string battleMode;
    public string battleAwards;
    public string targetDes;
    public string openWeek;
    public string openName;
    public string openNameID;
}
