/*
 * The pick tab page. On open it activates and registers three callbacks: pick times, the player's
 * own packets, and the club packets available to pick. Each callback redraws from
 * ClubRedPacketDataCenter, and closing removes the same three. The rank button requests the gift
 * ranking with type 2.
 */
using UnityEngine;

public class ClubRedPacketPickPage : MonoBehaviour
{
    public UILabel lblPickTimes;
    public UISuperGrid myGiftInfoGrid;
    public GameObject prefabMyGiftItem;
    public UISuperGrid clubGiftInfoGrid;
    public GameObject prefabClubGiftItem;

    public void OpenThisPanel()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_PICK_TIMES, UpdatePickRedPacketTimes);
        DynamicDataCenter.RequestData(EmDataType.CLUB_MY_REDPACKET_INFO, SetMyGiftInfoGridUI);
        DynamicDataCenter.RequestData(EmDataType.CLUB_ROLE_REDPACKET_INFO, SetClubGiftInfoGridUI);
    }
    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES, UpdatePickRedPacketTimes);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_MY_REDPACKET_INFO, SetMyGiftInfoGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO, SetClubGiftInfoGridUI);
    }
    private void UpdatePickRedPacketTimes(params object[] objs)
    {
        // Remaining picks are getFeeLimit - getTimes: a limit of 10 with 4 used reads "6/10".
        lblPickTimes.text = string.Format("{0}/{1}", StaticDataCenter.GetClubConstVO().getFeeLimit - ClubRedPacketDataCenter.getTimes, StaticDataCenter.GetClubConstVO().getFeeLimit);
    }
    private void SetMyGiftInfoGridUI(params object[] objs)
    {
        // The grid receives the data center's list directly, in its stored order.
        myGiftInfoGrid.SetInfoList<MyGiftInfoBean>(ClubRedPacketDataCenter.myGiftInfoList, prefabMyGiftItem);
    }
    private void SetClubGiftInfoGridUI(params object[] objs)
    {
        clubGiftInfoGrid.SetInfoList<RoleGiftInfoBean>(ClubRedPacketDataCenter.roleGiftInfoList, prefabClubGiftItem);
    }
    /// <summary>
    /// 统计列表
    /// </summary>
    public void OnRankBtnClicked()
    {   
        // Type 2 asks for the pick ranking, while the send page passes 1 for the same request.
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(ClubDataCenter.clubInfo.id, 2);
    }
}
