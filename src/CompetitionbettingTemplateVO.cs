/*
 * Holds ID, bettingType, one group of itemType, itemID and itemNum, bonusTimes and handout, all as
 * ints.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetitionbettingTemplateVO
{
    public int ID;
    public int bettingType;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int bonusTimes;
    public int handout;
}
