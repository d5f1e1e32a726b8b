/*
 * Holds the sign-in records from the server and derives display data from them. A full message
 * replaces the whole list, and an update message replaces the entry of the same type. Both paths
 * refresh SignInPanel if it is open, push the data to DynamicDataCenter and send a sign-in
 * notification. PraseSignInfo turns one record into a per-day status array, and the query methods
 * read the list by position and status.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SignIn30DaysData
{
    public int progress;//当前进度
    public int day;//本月天数
    public int type;//签到类型 1 ->7天签到 2->30天签到 3->豪礼签到
    public int status;//1->已签到 2->可签到 3->未签到
    public SignIn30DaysData() { }
}

public class SignInLogic
{
    #region global data
    public static List<SignInInfo> signInDataList = new List<SignInInfo>();
    #endregion

    #region public logic 
    public static void OnPanelOpened()
    {
    }

    /// <summary>
    /// 接收到服务器的签到数据
    /// </summary>
    /// <param name="msg">签到消息</param>
    public static void OnSignInDataReceived(GC_Show_SignIn_Msg msg)
    {
        // The list is the message's own list, so the progress reset below also changes the stored
        // entries.
        signInDataList = msg.signInList;

        foreach(var i in msg.signInList)
        {
            // Only the first thirty-day entry is inspected. If it is unsigned, its progress is set
            // to 0, and then the loop ends.
            if (i.type == (int)EmSignInType.thirtyDays)
            {
                if(i.status == (int)EmSigInStatus.UnSignedIn)
                {
                    i.progress = 0;
                }
                break;
            }
        }

        if(null != SignInPanel.instance)
        {
            SignInPanel.instance.RefreshPanel();
        }
        DynamicDataCenter.ReceiveData(EmDataType.SignInData);

        NotificationManager.GetInstance().NotifySignIn();
    }

    public static void OnSingInDataUpdated(GC_SignIn_Msg msg)
    {
        for(int i = 0; i < signInDataList.Count; i++)
        {
            // Only the first entry of the same type is replaced. An update whose type is not in
            // the list is dropped, but the panel and the data center are still refreshed.
            if(signInDataList[i].type == msg.signInInfo.type)
            {
                signInDataList[i] = msg.signInInfo;
                break;
            }
        }

        if(null != SignInPanel.instance)
        {
            SignInPanel.instance.RefreshPanel();
            SignInPanel.instance.OnSignInSucceed(msg.signInInfo);
        }

        //向动态数据中心塞入签到数据, 供其它模块通过数据中心访问
        DynamicDataCenter.ReceiveData(EmDataType.SignInData);
        NotificationManager.GetInstance().NotifySignIn();
    }

    public static int[] PraseSignInfo(SignInInfo info)
    {
        int[] ret = null;
        int i = 0;
        // The array has 7 days for the seven-day type and 30 for any other type.
        if (info.type == (int)(EmSignInType.sevenDays))
            ret = new int[7];
        else
            ret = new int[30];

        // Days before progress are SignedIn, the day at progress - 1 gets the record's status, and
        // the rest get 9. For example, progress 3 with status 2 on seven days gives [SignedIn,
        // SignedIn, 2, 9, 9, 9, 9]. Progress 0 makes every day 9.
        for (; i < info.progress - 1; i++)
            ret[i] = (int)EmSigInStatus.SignedIn;

        if (info.progress > 0)
        {
            ret[i] = info.status;
            i++;
        }

        for (; i < ret.Length; i++)
            ret[i] = 9;

        return ret;
    }
    #endregion

    #region cg
    public static void SignedIn(int type)
    {
        SignInCGMessage.CG_SignIn(type, true);
    }
    #endregion

    /// <summary>
    /// 返回相应签到类型签到进度
    /// </summary>
    /// <param name="type">1->七天签到 other->三十天签到</param>
    /// <returns></returns>
    public static int GetSignInDays(int type)
    {
        SignInInfo info = null;
        if (signInDataList.Count == 0)
            return 0;
        // Seven- and thirty-day types read entry 0 and any other type reads entry 1, so the result
        // depends on list order. The result is progress when signed in, else progress - 1 floored
        // at 0; for example, progress 5 not yet signed in gives 4.
        if (type == (int)EmSignInType.sevenDays || type == (int)EmSignInType.thirtyDays)
        {
            info = signInDataList[0];
        }
        else
        {
            info = signInDataList[1];
        }
        if (info.status == (int)EmSigInStatus.SignedIn)
            return info.progress;
        return info.progress > 0 ? (info.progress - 1) : info.progress;
    }

    public static void RemoveAllDatas()
    {
        signInDataList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.SignInData);
    }

    /// <summary>
    /// 检查是否有已签到或不能签到的签到信息
    /// </summary>
    /// <returns></returns>
    public static bool IsTodaySignIned()
    {
        // True when any entry is signed in or has progress 0; an empty list gives false.
        bool ret = false;
        foreach(SignInInfo info in signInDataList)
        {
            if(info.status == (int)EmSigInStatus.SignedIn)
            {
                //有已经签到的
                ret = true;
                break;
            }

            if (info.progress == 0)
            {
                //不能签到
                ret = true;
                break;
            }
        }

        return ret;
    }

    /// <summary>
    /// 获取七日签到和三十日签到的信息包长度,如果长度为1,就是只有七日签到了
    /// </summary>
    /// <returns></returns>
    public static bool IsSevenDaySignIn()
    {
        // A list of at most one entry counts as seven-day only, so an empty list also returns
        // true.
        return signInDataList.Count <= 1;
    }
}
