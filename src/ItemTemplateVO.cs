/*
 * Holds twenty-seven fields: name and display strings with their ID twins, a usePanel string, and
 * ints for type, pictures, use, sale, price, shop and level settings.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemTemplateVO
{
    /// <summary>
    /// The first field is spelled itmeID as it stands, and name-based serialization binds only to
    /// that exact spelling.
    /// </summary>
    public int itmeID;
    public string name;
    public string nameID;
    public string display;
    public string displayID;
    public int type;
    public int piture;
    public int uppicture;
    public int isAdd;
    public int addMax;
    public int batchUse;
    public int use;
    public int useID;
    public int trait;
    public int isSale;
    public int recyclingPrice;
    public int moneyType;
    public int cost;
    public int shopModel;
    public int purchaseQuantity;
    public int lasttime;
    public string usePanel;
    public int usePanelID;
    public int statistics;
    public int uselevel;
    public int isGold;
    public int isDistribution;
}
