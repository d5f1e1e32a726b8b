/*
 * Holds ID, libraryID, one group of itemType, itemID and itemNum, weight, and isRecommend, message
 * and isImportant ints.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemLibraryTemplateVO
{
    public int ID;
    public int libraryID;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int weight;
    public int isRecommend;
    public int message;
    public int isImportant;
}
