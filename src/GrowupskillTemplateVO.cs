/*
 * Holds sixty-eight public fields with heroID, grade, growupLv and level. They include skill and
 * trigger ids, plain and 2Up stat ints, an all-prefixed stat set, and five material groups. There
 * are also skillOpen, risingStar and prompt strings, plus reincarnation and addfightpower ints.
 */
using System;
using UnityEngine;

[Serializable]
public class GrowupskillTemplateVO
{
    public int ID;
    public int heroID;
    public int grade;
    public int growupLv;
    public int level;
    /// <summary>
    /// skillOpen is a raw string, and any parsing of it is left to the code that reads it.
    /// </summary>
    public string skillOpen;
    public int skillPVP1;
    public int skillPVP2;
    public int trigger1;
    public int trigger2;
    public int trigger3;
    public int tauntUp;
    /// <summary>
    /// Some stats come in Up and 2Up pairs, such as attackUp and attack2Up; the two are independent
    /// fields, and nothing here links them.
    /// </summary>
    public int attackUp;
    public int attack2Up;
    public int attackSpeedUp;
    public int hpUp;
    public int hp2Up;
    public int armorUp;
    public int armor2Up;
    public int magicResistanceUp;
    public int magicResistance2Up;
    public int rangeUp;
    public int hitUp;
    public int dodgeUp;
    public int critUp;
    public int critDamageUp;
    public int tenacityUp;
    public int blockUp;
    public int blockValueUp;
    public int stormUp;
    public int addmp;
    public int addrecovermp;
    /// <summary>
    /// The all-prefixed fields form a second stat set beside the plain Up fields. Only allattack,
    /// allarmor, allmagicResistance and allhp also have a 2Up twin.
    /// </summary>
    public int allattackUp;
    public int allattack2Up;
    public int allarmorUp;
    public int allarmor2Up;
    public int allmagicResistanceUp;
    public int allmagicResistance2Up;
    public int allhpUp;
    public int allhp2Up;
    public int allhitUp;
    public int alldodgeUp;
    public int allcritUp;
    public int alltenacityUp;
    public int allblockUp;
    public int allstormUp;
    public int materialType1;
    public int materialID1;
    public int material1;
    public int materialType2;
    public int materialID2;
    public int material2;
    public int materialType3;
    public int materialID3;
    public int material3;
    public int materialType4;
    public int materialID4;
    public int material4;
    public int materialType5;
    public int materialID5;
    public int material5;
    public string risingStar;
    public string prompt;
    public string prompt2;
    public int unlockSkill;
    public int reincarnationhero;
    public int reincarnationstar2;
    public int addfightpower;
}
