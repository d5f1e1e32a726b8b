using System;
using UnityEngine;

/// <summary>
/// Holds forty-six public fields for one hero. They cover name and type strings, model, scale and
/// collider numbers, and combat stat ints from hp to storm. They also include pvpAnger, a storyID
/// string, and reincarnation, fragment and resource ids.
/// </summary>
[Serializable]
public class HeroTemplateVO
{
    public int heroID;
    public string name;
    public string nameType;
    public string typeID;
    public int piture;
    public int original;
    public int model;
    /// <summary>
    /// EndlessHero has no scale field and this class has no skill fields, so the two types are not
    /// interchangeable and values must be copied between them by name.
    /// </summary>
    public int scale;
    public int high;
    public int colliderRadius;
    public int grade;
    public int heroType;
    public int resurrection;
    public int taunt;
    public int tauntPriority;
    public int mobile;
    public int warning;
    public int range;
    public int moveSpeed;
    public int hp;
    public int attack;
    public int attackSpeed;
    public int armor;
    public int magicResistance;
    public int dodge;
    public int hit;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    public int pvpAnger;
    public string storyID;
    public int baseheroID;
    public int reincarnationhero;
    public int reincarnationstar1;
    public int reincarnationstar2;
    public int canresolve;
    public int fragmentID;
    public int isRobot;
    public int reincarnation;
    public int buildRes;
    public int lvupRes;
    public int InitialStar;
    public int bubbleGroupID;
}
