/*
 * Holds heroID, lv, exp, fightPower and traitLv, twelve stat ints from hp to storm, finishFateIds
 * as a single int, and skill1 to skill4.
 */
using System;
using UnityEngine;

[Serializable]
public class GuideHeroTemplateVO
{
    public int heroID;
    public int lv;
    public int exp;
    public int fightPower;
    public int traitLv;
    public int hp;
    public int attack;
    public int attackSpeed;
    public int armor;
    public int magicResistance;
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int storm;
    public int finishFateIds;
    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;
}
