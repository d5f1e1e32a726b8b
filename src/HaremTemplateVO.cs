/*
 * Holds heroID, treasure, palace and palaceName, five numbered skill groups, and five trailing
 * ints from upperLimit to skillLiking.
 */
using System;
using UnityEngine;

[Serializable]
public class HaremTemplateVO
{
    public int heroID;
    public int treasure;
    public string palace;
    public string palaceName;
    /// <summary>
    /// Each skill group is skillType, skillParameter, unlockLevel and skillPicture ints plus a
    /// skillName string. Because the five groups are separate fields, a sixth group would need five
    /// new fields.
    /// </summary>
    public int skillType1;
    public int skillParameter1;
    public int unlockLevel1;
    public int skillPicture1;
    public string skillName1;
    public int skillType2;
    public int skillParameter2;
    public int unlockLevel2;
    public int skillPicture2;
    public string skillName2;
    public int skillType3;
    public int skillParameter3;
    public int unlockLevel3;
    public int skillPicture3;
    public string skillName3;
    public int skillType4;
    public int skillParameter4;
    public int unlockLevel4;
    public int skillPicture4;
    public string skillName4;
    public int skillType5;
    public int skillParameter5;
    public int unlockLevel5;
    public int skillPicture5;
    public string skillName5;
    public int upperLimit;
    public int initialLiking;
    public int attenuation;
    public int minimumValue;
    public int skillLiking;
}
