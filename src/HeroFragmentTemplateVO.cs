/*
 * Holds heroID with heroName, nameID, type and typeID strings, and heroType, grade, piture,
 * thePrice, synthesis, statistics and canresolve ints.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroFragmentTemplateVO
{
    public int heroID;
    public string heroName;
    public string nameID;
    public string type;
    public string typeID;
    public int heroType;
    public int grade;
    public int piture;
    public int thePrice;
    public int synthesis;
    public int statistics;
    public int canresolve;
}
