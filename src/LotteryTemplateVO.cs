/*
 * Holds twenty fields: ID, treasureType, picture, an item group and a reward group, library,
 * free-draw settings, countDown, treasureName, and tenNum, oneNum and isDiamond.
 */
using System;
using UnityEngine;

[Serializable]
public class LotteryTemplateVO
{
    public int ID;
    public int treasureType;
    public int picture;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int itemTenNum;
    public int rewardType;
    public int rewardID;
    public int rewardNum;
    public int library;
    public int tenTimes;
    public int freeType;
    public int freeNum;
    public int freeCD;
    public int countDown;
    public string treasureName;
    public int tenNum;
    public int oneNum;
    public int isDiamond;
}
