/*
 * Holds ID, freeNum, freeCD, refreshNum, one group of itemType, itemID and itemNum, and
 * goldConsumption.
 */
using System;
using UnityEngine;

[Serializable]
public class MysticalShopSettingTemplateVO
{
    public int ID;
    public int freeNum;
    public int freeCD;
    public int refreshNum;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int goldConsumption;
}
