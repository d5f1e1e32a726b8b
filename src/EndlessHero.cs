/*
 * Holds sixty-three public fields in one serializable class. They cover name and type strings,
 * numbered keyFrame, skill and attackEffects ids, and stat ints from attack to storm. A parallel
 * PVP set holds keyFramepvp, skillPVP, pvpEffects and pvpTrigger fields, and storyID is kept as a
 * string.
 */
using System;
using UnityEngine;

[Serializable]
public class EndlessHero
{
    public int heroID;
    public string name;
    public string nameType;
    public string type;
    public string typeID;
    public int piture;
    /// <summary>
    /// piture is spelled as it stands, and name-based serialization binds only to that exact
    /// spelling.
    /// </summary>
    public int original;
    public int littleOriginal;
    public int model;
    public int high;
    public int colliderRadius;
    public int grade;
    public int heroType;
    public int moveSpeed;
    public int taunt;
    public int tauntPriority;
    /// <summary>
    /// keyFrame1 to keyFrame3, skill1 to skill4 and attackEffects1 to attackEffects3 are separate
    /// fields, so adding a slot means adding a field.
    /// </summary>
    public int keyFrame1;
    public int keyFrame2;
    public int keyFrame3;
    public int keyFramepvp1;
    public int keyFramepvp2;
    public int keyFramepvp3;
    public int resurrection;
    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;
    public int attack;
    public int attackSpeed;
    public int range;
    public int mobile;
    public int warning;
    public int armor;
    public int magicResistance;
    public int hp;
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    public int deathSound;
    public int restoreMana;
    public int kill;
    public int attackEffects1;
    public int attackEffects2;
    public int attackEffects3;
    public int gongji;
    public int chusheng;
    public int siwang;
    public int reincarnation;
    public int skillPVP1;
    public int skillPVP2;
    public int skillPVP3;
    public int pvpEffects1;
    public int pvpEffects2;
    public int pvpEffects3;
    public int pvpAnger;
    public int pvpTrigger1;
    public int pvpTrigger2;
    public string storyID;
}
