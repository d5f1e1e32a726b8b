/*
 * Holds the player's harem list and two lookups on it. GetAttributeName turns a harem skill type
 * into a localized attribute name through a 1-based key table. GetHaremHeroList picks out the
 * harem ids whose haremStatu is 1.
 */
using System.Collections.Generic;

public class HaremDataCenter
{
    public enum HaremSkillType
    {
        attactType = 1,                  // 攻击力百分比
        pyhsicType = 2,                 // 物防御百分比
        hpType = 3,                       // 生命值百分比
        magicType = 4,                     // 魔防
    }
    public static List<Harem> HaremListdata = new List<Harem>();

    public static string GetAttributeName(HaremSkillType hstype)
    {
        // The enum's integer value indexes the table directly, with slot 0 as an empty
        // placeholder; e.g. attactType (1) gives Id_General_Attack2. Values outside 1 to 14 return
        // an empty string.
        int attributeID = (int)hstype;
        string[] names = new string[]
            {
                string.Empty
                , "Id_General_Attack2"              //1  攻击力 
                , "Id_General_PhyDefense2"          //2  物防
                , "Id_General_Hp2"                  //3  生命值
                , "Id_General_Critical2"            //4  暴击
                , "Id_General_Tinacity2"            //5  暴抗
                , "Id_General_Dodge2"               //6  闪避
                , "Id_General_HitRate2"             //7  命中
                , "Id_General_Parry2"               //8  格挡
                , "Id_General_Storm2"               //9  破格
                , "Id_General_MagDefense2"          //10 魔防
                , "Id_General_DamageAddition2"      //11 伤害增加
                , "Id_General_DamageReduction2"     //12 伤害减免
                , "Id_General_LastDamageAddition2"  //13 最终伤害加成
                , "Id_General_LastDamageReduction2" //14 最终伤害减免
            };

        if (attributeID > 0 && attributeID < names.Length)
        {
            return StormLocalization.Get(names[attributeID]);
        }

        return string.Empty;
    }
    /// <summary>
    /// Keeps list order; entries with any other haremStatu are left out.
    /// </summary>
    public static List<int> GetHaremHeroList()
    {
        List<int> haremList = new List<int>();
        foreach (var value in HaremListdata)
        {
            if (value.haremStatu == 1)
            {
                haremList.Add(value.haremId);
            }
        }
        return haremList;
    }
}
