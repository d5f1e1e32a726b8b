/*
 * Holds clubLevel with clubExp, several count fields, four scoreID ints, three clubFee ints and a
 * mailID, as plain serializable data.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubTemplateVO
{
    public int clubLevel;
    public int clubExp;
    public int clubNum;
    public int applyNum;
    public int job2Num;
    public int job3Num;
    public int job4Num;
    public int scoreID1;
    public int scoreID2;
    public int scoreID3;
    public int scoreID4;
    public int clubFee1;
    public int clubFee2;
    public int clubFee3;
    public int mailID;
}
