/*
 * Caches the god beast's server data and the player's beast soul items on the client, driven by
 * server messages. A full soul list clears the dictionary and is replayed through the same
 * incremental update path, so entries are added only for records whose status is DATA_MODIFY. Each
 * handler ends by notifying DynamicDataCenter with a beast data type and rerunning the two god
 * beast red-point checks, so listeners refresh after the cache is updated. Queries read the
 * dictionary keyed by soul id.
 */
using System.Collections.Generic;

public class BeastSoulData
{
    public Flag svrData;
    public int sortValue;
    public FlagTemplateVO tmpl;
}

public class GodBeastDataCenter
{
    public static RolePet beastData = new RolePet();
    public static Pet beastPet = new Pet();
    /// <summary>
    /// Keyed by the soul's flag id from the server; each value pairs a server record with its
    /// template.
    /// </summary>
    public static Dictionary<int, BeastSoulData> beastSoulDict = new Dictionary<int, BeastSoulData>();
    /// <summary>
    /// Highest soul level; souls at this level are excluded from the compound checks.
    /// </summary>
    public const int MAX_SOUL_LV = 10;

    public static bool isNewBeastActived = false;
    public static int preActivedBeastID = 0;
    /// <summary>
    /// Falls back to 1 when petId is zero or negative, so callers get a usable beast id even before
    /// a beast is active.
    /// </summary>
    public static int curBeastID
    {
        get
        {
            if (beastData.petId > 0)
            {
                return beastData.petId;
            }
            return 1;
        }
    }
    public static bool isCurBeastActive
    {
        get
        {
            if (beastData.petId > 0)
            {
                return true;
            }
            return false;
        }
    }

    public static void OnBeastDataReceived(GC_Get_PetList_Msg msg)
    {
        // Stores the message's pet in beastPet; beastData is not touched here.
        beastPet = msg.pet;
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    public static void OnBeastDataUpdated(GC_Update_PetList_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    public static void OnBeastSoulDataReceived(GC_Get_FlagList_Msg msg)
    {
        // Runs before the dictionary is cleared, so a panel finishing a compound-all gets the
        // incoming list while the old cache still exists.
        if (CompoundBeastSoulPanel.instance != null && CompoundBeastSoulPanel.instance.isCompoundAll)
        {
            CompoundBeastSoulPanel.instance.OnCompoundAllFinished(msg);
        }
        // A received full list replaces everything; souls absent from msg.flagList disappear from
        // the cache.
        beastSoulDict.Clear();
        UpdateBeastSoulData(msg.flagList);
    }

    public static void OnBeastSoulDataUpdated(GC_Update_FlagList_Msg msg)
    {
        UpdateBeastSoulData(msg.flagList);
    }

    /// <summary>
    /// Applies each record by its status type. For a known id, DATA_MODIFY and
    /// DATA_IN_PACK_CHANGE_NUM overwrite the count and DATA_DELETE removes the entry. For an
    /// unknown id, only DATA_MODIFY creates an entry, and any other status just logs a warning.
    /// Notifications fire once after the whole batch, even for an empty list.
    /// </summary>
    static void UpdateBeastSoulData(List<Flag> soulList)
    {
        for (int i = 0; i < soulList.Count; i++)
        {
            BeastSoulData data = null;
            Flag flag = soulList[i];
            if (beastSoulDict.TryGetValue(flag.id, out data))
            {
                if (flag.statusType == EmFlagUpdateStatus.DATA_MODIFY)
                {
                    data.svrData.count = flag.count;
                }
                else if (flag.statusType == EmFlagUpdateStatus.DATA_DELETE)
                {
                    beastSoulDict.Remove(flag.id);
                }
                else if(flag.statusType == EmFlagUpdateStatus.DATA_IN_PACK_CHANGE_NUM)
                {
                    //由背包到背包
                    data.svrData.count = flag.count;
                }
            }
            else
            {
                if (flag.statusType == EmFlagUpdateStatus.DATA_MODIFY)
                {
                    // A new Flag is built from the template id and count rather than storing the
                    // incoming record itself.
                    FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(flag.id, true);
                    BeastSoulData newData = new BeastSoulData();
                    newData.svrData = new Flag();
                    newData.svrData.id = tmpl.ID;
                    newData.svrData.count = flag.count;
                    newData.tmpl = tmpl;
                    // Add cannot collide here because TryGetValue just reported this id as
                    // missing.
                    beastSoulDict.Add(flag.id, newData);
                    continue;
                }
                UnityEngine.Debug.LogWarning("There is no Data, can't do operate : " + flag.statusType);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BeasSoulData);
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    /// <summary>
    /// Returns null when the id is not cached.
    /// </summary>
    public static BeastSoulData GetBeasSoulDataById(int id)
    {
        BeastSoulData data = null;

        beastSoulDict.TryGetValue(id, out data);

        return data;
    }

    public static bool IsBeastSoulEquiped(int id)
    {
        return false;
    }

    /// <summary>
    /// True as soon as one cached soul has at least 3 copies and is below MAX_SOUL_LV; e.g. count 3
    /// at level 9 qualifies, while count 5 at level 10 does not.
    /// </summary>
    public static bool ThereIsBeastSoulToCompound()
    {
        foreach (var item in beastSoulDict.Values)
        {
            if (item.svrData.count >= 3 && item.tmpl.flagLv < MAX_SOUL_LV)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 for souls not in the cache rather than failing.
    /// </summary>
    public static int GetSoulCount(int soulID)
    {
        BeastSoulData data = null;
        if (beastSoulDict.TryGetValue(soulID, out data))
        {
            return data.svrData.count;
        }
        return 0;
    }

    public static bool IsAnyEquipedSoulTypeCouldCompound()
    {
        int[] SoulTypeList = new int[5];
        for (int i = 0; i < SoulTypeList.Length; i++)
        {
            if (SoulTypeList[i] <= 0) break;
            foreach (var item in beastSoulDict.Values)
            {
                if (item.tmpl.flagMold == SoulTypeList[i] && item.svrData.count >= 3 && item.tmpl.flagLv < MAX_SOUL_LV) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Checks positions 1 to 5 in order and returns the positions that pass, ascending; the list is
    /// empty when none do.
    /// </summary>
    public static List<int> IsThereHigherLvSoulToEquip()
    {
        List<int> equipedPosList = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            if (IsThereHigherLvSoulToEquip(i + 1))
            {
                equipedPosList.Add(i + 1);
            }
        }
        return equipedPosList;
    }

    public static bool IsThereHigherLvSoulToEquip(int pos)
    {
        int equipedSoulID = 0;

        if (equipedSoulID != 0)
        {
            FlagTemplateVO equipedSoul = FlagTemplateVODataCenter.GetTemplateVO(equipedSoulID, true);
            foreach (var item in beastSoulDict.Values)
            {
                if (item.tmpl.flagMold == equipedSoul.flagMold && item.tmpl.flagLv > equipedSoul.flagLv)
                {
                    return true;
                }
            }
        }
        else
        {
            int[] severSoulTypeList = new int[6];
            foreach (var item in beastSoulDict.Values)
            {
                bool isFind = false;
                for (int i = 1; i < severSoulTypeList.Length; i++)
                {
                    if (i == pos) continue;
                    if (item.tmpl.flagMold == severSoulTypeList[i])
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    return true;
                }
            }
        }

        return false;
    }

    static int GetSoulType(int id)
    {
        FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(id, true);
        if (tmpl == null) return 0;
        return tmpl.flagMold;
    }

    public static void CreateDebugData()
    {

    }

    /// <summary>
    /// Index 0 is an empty placeholder, so attribute ids 1 to 14 index the table directly; e.g. 10
    /// gives the key Id_General_MagDefense2, which is then localized. Ids of 0, below 0, or 15 and
    /// above return an empty string.
    /// </summary>
    public static string GetAttributeName(int attributeID)
    {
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
}
