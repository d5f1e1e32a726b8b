/*
 * Holds heroID and twelve strings, most of them in text and ID pairs such as heroLocation and
 * heroLocationID. unlockLv is stored as a string, not an int.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroLocationTemplateVO
{
    public int heroID;
    public string heroName;
    public string nameType;
    public string heroLocation;
    public string heroLocationID;
    public string coreSkills;
    public string coreSkillsID;
    public string coreSkillsTips;
    public string coreSkillsTipsID;
    public string unlockLv;
    public string unlockLvID;
    public string heroTips;
    public string heroTipsID;
}
