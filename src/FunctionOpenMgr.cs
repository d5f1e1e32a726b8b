/*
 * Static store of on/off flags for each function id, filled from a server message and updated one
 * entry at a time. CheckFunctionOffByGM reports a function as off only when its entry exists with
 * flag 0.
 */
using System.Collections.Generic;
using FengBao_StaticData;
public class FunctionOpenMgr
{
    public static List<OffOnBean> offOnDataList = new List<OffOnBean>();

    public static bool hideInReview = false;//9999开关的开启=true

    public static void ReceiveFunctionList(GC_Offon_Msg msg)
    {
        for (int i = 0; i < msg.offOnDataList.Count; i++)
        {
            // Once set, hideInReview stays true, and a later list without this id does not clear
            // it.
            if (msg.offOnDataList[i].offOnId == 9999)
            {
                hideInReview = true;
                break;
            }
        }
        offOnDataList = msg.offOnDataList;
    }

    public static void UpdateFunctionOffon(OffOnBean msg)
    {
        // An id that is not already in the list is ignored, not appended.
        for (int i = 0; i < offOnDataList.Count; i++)
        {
            if (offOnDataList[i].offOnId == msg.offOnId)
            {
                offOnDataList[i] = msg;
                break;
            }
        }
    }

    public static bool CheckFunctionOffByGM(int functionID)
    {
        for (int i = 0; i < offOnDataList.Count; i++)
        {
            if (offOnDataList[i].offOnId == functionID)
                return offOnDataList[i].offOnFlag == 0;
        }
        return false;
    }

}
