/*
 * Holds fifty-two public fields for one monster. They cover nameID and special strings, model,
 * collider and show numbers, combat stat ints, and numbered keyFrame, attackEffects and skill ids.
 * There are also kill, score and bubbleGroupID values.
 */
using System;
using UnityEngine;

[Serializable]
public class MonsterTemplateVO
{
    public int monsterID;
    public string nameID;
    public string special;
    public int model;
    public int high;
    public int colliderRadius;
    public int scale;
    public int pictureID;
    public int monsterType;
    public int boss;
    public int target;
    public int moveSpeed;
    public int attack;
    public int hp;
    public int attackSpeed;
    public int range;
    public int warning;
    public int taunt;
    public int tauntPriority;
    public int armor;
    public int magicResistance;
    public int damage;
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    /// <summary>
    /// blood, like damage above, has no counterpart in HeroTemplateVO, so values copied between the
    /// two types must skip both.
    /// </summary>
    public int blood;
    public int keyFrame1;
    public int keyFrame2;
    public int keyFrame3;
    public int attackEffects1;
    public int attackEffects2;
    public int attackEffects3;
    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;
    /// <summary>
    /// Here siwang comes before chusheng, the reverse of the hero classes. Unity's name-based
    /// serialization ignores field order, so this order does not matter when data is read.
    /// </summary>
    public int gongji;
    public int siwang;
    public int chusheng;
    public int dieEffect;
    public int killMana;
    public int score;
    public int killRes;
    public int showDirection;
    public int showScale;
    public int showY;
    public int bubbleGroupID;
}
