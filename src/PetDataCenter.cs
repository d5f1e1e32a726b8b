/*
 * Tracks the current pet's state from server messages: OnPetReceived stores a full snapshot,
 * OnPetUpDataReceived applies the result of one item use and calls into PetPanel when it exists,
 * and RemoveAllData resets the fields.
 */
using System.Collections.Generic;
using UnityEngine;


public class PetDataCenter
{
    public static int curPetID;
    public static int curUnrealID;
    public static int openWishValue;
    public static int critNum;
    public static int curWishValue;
    public static int sliderStartWishValue;
    public static long curPower;
    public static long curPetPower;
    public static List<int> ownPetUnrealList = new List<int>();
    public static long lastTime;

    public static bool isWaitServer;

    public static void OnPetReceived(GC_Show_Pet_Info_Msg msg)
    {
        curPetID = msg.id;
        openWishValue = msg.wishNum;
        curUnrealID = msg.onFashionDressId;
        curPetPower = msg.fight;
        ownPetUnrealList = msg.fashionDress;
        lastTime = msg.lastTime;
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
    }

    //往宠物身上扔道具
    public static void OnPetUpDataReceived(GC_Pet_Up_Msg msg)
    {
        critNum = msg.crit;
        isWaitServer = false;

        // Keeps the wish value from before this increase, then adds the gained amount to
        // openWishValue.
        sliderStartWishValue = openWishValue;
        openWishValue += msg.wishNum;
        curWishValue = msg.nowWishNum;

        // A fight of 0 leaves curPower unchanged.
        if (msg.fight != 0)
        {
            curPower = msg.fight;
        }

        if (PetPanel.Instance != null)
        {
            if (msg.type == 2)          //收到服务器幸运值数据；0:当前商店无神兽数据,1:成功幸运值增加,2:祭品不足不能继续丢
            {
                PetPanel.Instance.OnItemRelease();
            }
            PetPanel.Instance.SetUpEffectFly();
        }
    }

    //单个宠物的临时数据
    public static PetTemplateVO GetPetTempVO(int tempPetID, int tempUnrealID)
    {
        // An unreal ID of 0 falls back to the pet ID, e.g. pet 3 with unreal 0 looks up template
        // 3.
        int tempID = tempUnrealID == 0 ? tempPetID : tempUnrealID;
        return PetTemplateVODataCenter.GetTemplateVO(tempID);
    }

    //获取当前幸运值对应的提示描述
    public static string GetCurrentPetTips(float luckyValue)
    {
        string str = string.Empty;
        // Scaled by 10000 and matched against the first template whose range contains it, both
        // bounds inclusive, e.g. 0.25 becomes 2500; with no match an empty string is returned.
        float value = luckyValue * 10000f;

        PetLuckyValueTemplateVO[] arrayVO = PetLuckyValueTemplateVODataCenter.instance.array;
        foreach (var item in arrayVO)
        {
            if (item.petValuelow <= value && value <= item.petValueup)
            {
                return StormLocalization.Get(item.describe);
            }
        }
        return str;
    }

    public static void RemoveAllData()
    {
        curPetID = 0;
        critNum = 0;
        curUnrealID = 0;
        openWishValue = 0;
        curWishValue = 0;
        sliderStartWishValue = 0;
        curPower = 0;
        curPetPower = 0;

        isWaitServer = false;

        ownPetUnrealList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BeastData);
    }
}
