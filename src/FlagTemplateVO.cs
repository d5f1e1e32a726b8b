/*
 * Holds flag name, type and info strings, plus ints for picture, mold, level, effect, compose,
 * grade, purchase and priority values.
 */
using System;
using UnityEngine;

[Serializable]
public class FlagTemplateVO
{
    public int ID;
    public string flagName;
    public string flagNameID;
    public string flagType;
    public string flagInfoID;
    public int picture;
    public int flagMold;
    public int flagLv;
    public int effectType;
    public int addType;
    public int effectValue;
    public int isCompose;
    public int composeFlagID;
    public int flagNum;
    public int grade;
    public int buyItemType;
    public int buyItemCount;
    public int priority;
}
