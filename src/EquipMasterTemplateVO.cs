/*
 * Holds equipMaster type, level and name fields, isEquip, parameter, and four groups of
 * propertyType, percentage and value.
 */
using System;
using UnityEngine;

[Serializable]
public class EquipMasterTemplateVO
{
    public int ID;
    public int equipMasterType;
    public int equipMasterLv;
    public string equipMasterName;
    public string equipMasterNameId;
    public int isEquip;
    public int parameter;
    public int propertyType1;
    /// <summary>
    /// Each group keeps percentage and value as two independent ints.
    /// </summary>
    public int percentage1;
    public int value1;
    public int propertyType2;
    public int percentage2;
    public int value2;
    public int propertyType3;
    public int percentage3;
    public int value3;
    public int propertyType4;
    public int percentage4;
    public int value4;
}
