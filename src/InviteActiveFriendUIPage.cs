/*
 * Runs the active-friends tab: opening it asks the server for action counts and registers data
 * callbacks that fill the yesterday and today labels and the tier grid. Closing it removes the
 * same callback pairs, so each RequestData here needs a matching RemoveCallBack.
 */
using UnityEngine;

public class InviteActiveFriendUIPage : MonoBehaviour
{
    public UISuperGrid activeFriendGrid;
    public GameObject prefabActiveFriendItem;
    public UILabel lblLastActiveNum;
    public UILabel lblTodayActiveNum;

    public void OpenThisPanel()
    {
        this.gameObject.SetActive(true);

        ShareCGMessage.CG_Get_ActionCount(true);

        DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, SetActiveFriendInfo, true);
        // The grid is bound to both data types because row state reads the action counts while the
        // rows come from the template list.
        DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, UpdateActiveFriendGridUI, true);
        DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, UpdateActiveFriendGridUI, true);
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, SetActiveFriendInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, UpdateActiveFriendGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, UpdateActiveFriendGridUI);
    }

    void SetActiveFriendInfo(params object[] obj)
    {
        this.lblLastActiveNum.text = InviteDataCenter.actionCountInfo.yestodayactivecount.ToString();
        this.lblTodayActiveNum.text = InviteDataCenter.actionCountInfo.todayactivecount.ToString();
    }

    void UpdateActiveFriendGridUI(params object[] obj)
    {  
        this.activeFriendGrid.SetInfoList(InviteDataCenter.activeTemplateVOLst, this.prefabActiveFriendItem, false, false); 
    }
}
