/*
 * Holds ID, grade, type, rank and level, ten Up ints from attackUp to stormUp, spendMoney, four
 * numbered material groups and unlockSkill.
 */
using System;
using UnityEngine;

[Serializable]
public class GrowupAdvanceTemplateVO
{
    public int ID;
    public int grade;
    public int type;
    public int rank;
    public int level;
    public int attackUp;
    public int hpUp;
    public int armorUp;
    public int magicResistanceUp;
    public int hitUp;
    public int dodgeUp;
    public int critUp;
    public int tenacityUp;
    public int blockUp;
    public int stormUp;
    public int spendMoney;
    /// <summary>
    /// Each material group is a materialType int, a materialID int and a bare materialN int, all
    /// kept as separate fields.
    /// </summary>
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
    public int unlockSkill;
}
