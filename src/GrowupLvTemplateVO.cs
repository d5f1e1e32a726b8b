/*
 * Holds LvID, grade and type plus fifteen Up ints from tauntUp to stormUp. That is five more than
 * GrowupAdvanceTemplateVO, including attackSpeedUp and rangeUp.
 */
using System;
using UnityEngine;

[Serializable]
public class GrowupLvTemplateVO
{
    public int LvID;
    public int grade;
    public int type;
    public int tauntUp;
    public int attackUp;
    public int attackSpeedUp;
    public int hpUp;
    public int armorUp;
    public int magicResistanceUp;
    public int rangeUp;
    public int hitUp;
    public int dodgeUp;
    public int critUp;
    public int critDamageUp;
    public int tenacityUp;
    public int blockUp;
    public int blockValueUp;
    public int stormUp;
}
