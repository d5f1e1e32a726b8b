using System.Collections.Generic;

/// <summary>
/// Static store for the club red packets: today's send and pick counts, the club's packets, the
/// packets sent by members and the player's own pick log.
/// </summary>
public class ClubRedPacketDataCenter
{
    /// <summary>
    /// operType of an update that removes its packets; any other adds or replaces them.
    /// </summary>
    private const int UpdateDelete = 0;

    public static int sendTimes = 0;
    public static int getTimes = 0;
    public static List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();
    public static List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();
    public static List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();

    /// <summary>
    /// The packet the player chose to send, kept until the server confirms the sending.
    /// </summary>
    public static ClubRedPacketSendChooseItem ChoosedSendPacketCtrl = null;

    public static void UpdateCPSendTimes(int times)
    {
        sendTimes = times;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_SEND_TIMES);
    }

    public static void UpdateCPGetTimes(int times)
    {
        getTimes = times;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_PICK_TIMES);
    }

    public static bool IsSendTimesEnough()
    {
        return sendTimes < StaticDataCenter.GetClubConstVO().sendFeeLimit;
    }

    public static void SetCPMyGiftInfoList(List<MyGiftInfoBean> list)
    {
        myGiftInfoList = list;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO);
    }

    public static void UpdateCPMyGiftInfoList(List<MyGiftInfoBean> list)
    {
        myGiftInfoList.InsertRange(0, list);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO);
    }

    public static void SetCPClubGiftInfoList(List<ClubGiftInfoBean> list)
    {
        clubGiftInfoList = list;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO);
    }

    public static void UpdateCPClubGiftInfoList(int operType, List<ClubGiftInfoBean> list)
    {
        foreach (ClubGiftInfoBean info in list)
        {
            int index = clubGiftInfoList.FindIndex(g => g.giftKey == info.giftKey);
            if (operType == UpdateDelete)
            {
                if (index >= 0)
                    clubGiftInfoList.RemoveAt(index);
            }
            else if (index >= 0)
                clubGiftInfoList[index] = info;
            else
                clubGiftInfoList.Add(info);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO);
    }

    public static void SetCPRoleGiftInfoList(List<RoleGiftInfoBean> list)
    {
        roleGiftInfoList = list;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO);
    }

    public static void UpdateCPRoleGiftInfoList(int operType, List<RoleGiftInfoBean> list)
    {
        foreach (RoleGiftInfoBean info in list)
        {
            int index = roleGiftInfoList.FindIndex(g => g.giftKey == info.giftKey);
            if (operType == UpdateDelete)
            {
                if (index >= 0)
                    roleGiftInfoList.RemoveAt(index);
            }
            else if (index >= 0)
                roleGiftInfoList[index] = info;
            else
                roleGiftInfoList.Add(info);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO);
    }

    /// <summary>
    /// A member's packet can be picked while the player has not picked it, it is not used up and
    /// it has not expired.
    /// </summary>
    public static bool IsRoleHaveCanGetRoleRedPacket()
    {
        foreach (RoleGiftInfoBean info in roleGiftInfoList)
        {
            ClubFeeTemplateVO feeVO = ClubFeeTemplateVODataCenter.GetTemplateVO(info.giftId, true);
            if (info.isGet == 0 && info.giftState == 0 && feeVO != null && info.useNum < feeVO.feeNum)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Cheaper packets first: by level, then by id.
    /// </summary>
    public static int RedPackageSortFunc(ClubFeeTemplateVO a, ClubFeeTemplateVO b)
    {
        if (a.feeLevel != b.feeLevel)
            return a.feeLevel.CompareTo(b.feeLevel);
        return a.feeID.CompareTo(b.feeID);
    }

    public static void RemoveAllData()
    {
        sendTimes = 0;
        getTimes = 0;
        myGiftInfoList = new List<MyGiftInfoBean>();
        clubGiftInfoList = new List<ClubGiftInfoBean>();
        roleGiftInfoList = new List<RoleGiftInfoBean>();
        ChoosedSendPacketCtrl = null;

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_MY_REDPACKET_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO);
    }
}
