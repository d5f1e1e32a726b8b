/*
 * Runs the invite-friends tab: opening it requests invitation data and registers callbacks that
 * show the invite count, the player's code and the reward grid. Closing it removes those
 * callbacks. Its buttons copy the code to the clipboard or share a localized message containing it
 * to the WeChat timeline.
 */
using UnityEngine;

public class InviteFriendUIPage : MonoBehaviour
{
    public UISuperGrid inviteFriendGrid;
    public GameObject prefabInviteFriendItem;
    public GameObject inviteBtn;
    public UILabel lblinvitedNum;
    public UILabel lblinviteCode;

    public void OpenThisPanel()
    {
        // inviteBtn is hidden each time the tab opens.
        inviteBtn.SetActive(false);
        this.gameObject.SetActive(true);
        ShareCGMessage.CG_Get_Invitation(true);
        DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, SetInviteInfo, true);
        DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, UpdateInviteFriendGridUI, true);
        // The grid is bound to both invitation data and the claimed id list, since the row button
        // state depends on each of them.
        DynamicDataCenter.RequestData(EmDataType.InviteRewardidInfo, UpdateInviteFriendGridUI, true);
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, SetInviteInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, UpdateInviteFriendGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteRewardidInfo, UpdateInviteFriendGridUI);
    }

    void SetInviteInfo(params object[] obj)
    {
        this.lblinvitedNum.text = InviteDataCenter.inviteActiveData.invitationcount.ToString();
        this.lblinviteCode.text = InviteDataCenter.inviteActiveData.invitationnum;
    }

    void UpdateInviteFriendGridUI(params object[] obj)
    {
        this.inviteFriendGrid.SetInfoList(InviteDataCenter.inviteTemplateVOLst, this.prefabInviteFriendItem, false, false);
    }

    public void OnCopyCodeBtnClicked()
    {
        // Copies through the Android bridge and shows a confirmation tip.
        AndroidIntraction.CopyText(InviteDataCenter.inviteActiveData.invitationnum.ToString());
        UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Copy_OK"), true, "ffffff");
    }

    public void OnInviteFriendBtnClicked()
    {
        // The localized text is a format string, and the invite code fills its first placeholder.
        WeiXinUtil.GetInstance().SendTextMessage(
            string.Format(StormLocalization.Get("InviteCode_ToWeiXin"),
                InviteDataCenter.inviteActiveData.invitationnum), WeiXinUtil.SceneType.WXSceneTimeline, ShareCallBack);
    }

    public void ShareCallBack()
    {
    }
}
