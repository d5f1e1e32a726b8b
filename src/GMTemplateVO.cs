/*
 * Holds ID, wave, lv, one group of itemType, itemID and itemNum, and ints for isTemporary,
 * deleteWave, the heroAutoEnterBattle pair, speakID and towerID.
 */
using System;
using UnityEngine;

[Serializable]
public class GMTemplateVO
{
    public int ID;
    public int wave;
    public int lv;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int isTemporary;
    public int deleteWave;
    public int heroAutoEnterBattleType;
    public int heroAutoEnterBattleArg;
    public int speakID;
    public int towerID;
}
