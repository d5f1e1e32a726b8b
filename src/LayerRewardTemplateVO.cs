/*
 * Holds ID, reachLayer and three numbered groups of itemType, itemID and itemNum as plain ints.
 */
using System;
using UnityEngine;

[Serializable]
public class LayerRewardTemplateVO
{
    public int ID;
    public int reachLayer;
    public int itemType1;
    public int itemID1;
    public int itemNum1;
    public int itemType2;
    public int itemID2;
    public int itemNum2;
    public int itemType3;
    public int itemID3;
    public int itemNum3;
}
