/*
 * Holds ID, weight, dailyLimit, lvmin and lvmax ints and a des string.
 */
using System;
using UnityEngine;

[Serializable]
public class MysticalShopBoxTemplateVO
{
    public int ID;
    public int weight;
    public int dailyLimit;
    public int lvmin;
    public int lvmax;
    public string des;
}
