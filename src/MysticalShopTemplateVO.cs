/*
 * Holds ID, one item group, coinType and price, weight, isRecommend, an lvmin and lvmax pair, box,
 * refreshTimes and mustAppear, all as ints.
 */
using System;
using UnityEngine;

[Serializable]
public class MysticalShopTemplateVO
{
    public int ID;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int coinType;
    public int price;
    public int weight;
    public int isRecommend;
    public int lvmin;
    public int lvmax;
    public int box;
    public int refreshTimes;
    public int mustAppear;
}
