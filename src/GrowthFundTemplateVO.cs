/*
 * Holds ID, buy and vipLv, plus eleven numbered receiveLv and goldIngot pairs, each pair being two
 * separate int fields.
 */
using System;
using UnityEngine;

[Serializable]
public class GrowthFundTemplateVO
{
    public int ID;
    public int buy;
    public int vipLv;
    /// <summary>
    /// There is no array, so each of the eleven pairs is read by its own name, and any pair the
    /// data leaves unset stays 0 on a new instance.
    /// </summary>
    public int receiveLv1;
    public int goldIngot1;
    public int receiveLv2;
    public int goldIngot2;
    public int receiveLv3;
    public int goldIngot3;
    public int receiveLv4;
    public int goldIngot4;
    public int receiveLv5;
    public int goldIngot5;
    public int receiveLv6;
    public int goldIngot6;
    public int receiveLv7;
    public int goldIngot7;
    public int receiveLv8;
    public int goldIngot8;
    public int receiveLv9;
    public int goldIngot9;
    public int receiveLv10;
    public int goldIngot10;
    public int receiveLv11;
    public int goldIngot11;
}
