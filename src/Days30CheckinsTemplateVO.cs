/*
 * Holds ID, three numbered item groups, a luxuryCheckins int and three numbered luxury item
 * groups.
 */
using System;
using UnityEngine;

[Serializable]
public class Days30CheckinsTemplateVO
{
    public int ID;
    public int itemType1;
    /// <summary>
    /// These names use itemId with a lower-case d, unlike itemID in other classes here, and
    /// name-based serialization needs this exact spelling.
    /// </summary>
    public int itemId1;
    public int item1;
    public int itemType2;
    public int itemId2;
    public int item2;
    public int itemType3;
    public int itemId3;
    public int item3;
    public int luxuryCheckins;
    public int luxuryItemType1;
    public int luxuryItemId1;
    public int luxuryItem1;
    public int luxuryItemType2;
    public int luxuryItemId2;
    public int luxuryItem2;
    public int luxuryItemType3;
    public int luxuryItemId3;
    public int luxuryItem3;
}
