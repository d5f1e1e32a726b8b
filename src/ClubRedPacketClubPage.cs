/*
 * Hosts the club red packet cards. Opening activates the page and registers two data callbacks.
 * Both redraw every card from ClubRedPacketDataCenter.clubGiftInfoList, so a change in club info,
 * such as level, re-evaluates each card's opened state. Closing removes both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRedPacketClubPage : MonoBehaviour
{
    public List<ClubRedPacketClubCtrl> clubRedPacketItems;


    public void OpenThisPanel()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CLUB_REDPACKET_INFO, UpdateCRPServerData);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateCRPTempData);
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO, UpdateCRPServerData);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateCRPTempData);
    }

    private void UpdateCRPTempData(params object[] objs)
    {
        UpdateCRPServerData();
    }
    private void UpdateCRPServerData(params object[] objs)
    {
        // Entries map to cards by position, so entry i fills clubRedPacketItems[i]. Extra entries
        // are logged as errors and skipped. Cards beyond the list's length keep whatever they last
        // showed.
        int i = 0;
        foreach (ClubGiftInfoBean data in ClubRedPacketDataCenter.clubGiftInfoList)
        {
            if (i < clubRedPacketItems.Count)
            {
                clubRedPacketItems[i].SetServerData(data);
            }
            else
            {
                Debug.LogError("（BUG！！）服务器发过来的公会红包个数不是三个，而是" + ClubRedPacketDataCenter.clubGiftInfoList.Count + "个");
            }
            i++;
        }
    }
}
