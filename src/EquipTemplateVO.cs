/*
 * Holds name, nameID, type and typeID strings, plus ints for grade, equipType, sell, fragment,
 * stack, isGold, and the base and Up values of four stats.
 */
using System;
using UnityEngine;

[Serializable]
public class EquipTemplateVO
{
    public int equipID;
    public string name;
    public string nameID;
    public string type;
    public string typeID;
    public int piture;
    public int grade;
    public int equipType;
    public int sell;
    public int fragment;
    public int stack;
    public int attack;
    public int attackUp;
    public int hp;
    public int hpUp;
    public int armor;
    public int armorUp;
    public int magicResistance;
    public int magicResistanceUp;
    public int statistics;
    public int isGold;
}
