/*
 * Holds ID plus weaponsGrade, hatGrade, armorGrade and shoesGrade, each followed by its own
 * numbered theLevel and money int.
 */
using System;
using UnityEngine;

[Serializable]
public class EquipMoneyTemplateVO
{
    public int ID;
    public int weaponsGrade;
    public int theLevel1;
    public int money1;
    public int hatGrade;
    public int theLevel2;
    public int money2;
    public int armorGrade;
    public int theLevel3;
    public int money3;
    public int shoesGrade;
    public int theLevel4;
    public int money4;
}
