/*
 * Hosts the club main panel with five pages. On open it selects the tab passed as the only
 * argument, or the first tab, then registers callbacks for the personal club info, the boss item
 * distribution and the applicant list, and requests the applicant list. OnTabSelected opens the
 * page for the chosen index and closes the other four; -1 closes all of them. The personal-info
 * callback shows the check tab only when the role's agree flag is 1, and moves the later tab
 * buttons up to close the gap. _OnClose removes each callback registered in _OnOpen and closes all
 * five pages.
 */
using UnityEngine;
/************************************************************/
// 公会主界面
/************************************************************/
public class UIClubInfoPanel : UIPanelCtrlBase
{
    /// <summary>
    /// These indices match positions in tabCtrl.cellList, which UpdateCheckPrivilege reads directly
    /// as 2, 3 and 4.
    /// </summary>
    public const int TAB_INDEX_DETAIL_PAGE = 0;
    public const int TAB_INDEX_MEMBER_PAGE = 1;
    public const int TAB_INDEX_CHECK_PAGE = 2;
    public const int TAB_INDEX_LOG_PAGE = 3;
    public const int TAB_INDEX_WAEWHOUSE_PAGE = 4;

    /// <summary>
    /// Slots for the log and warehouse tab buttons, 120 units apart; UpdateCheckPrivilege assigns
    /// two of the three.
    /// </summary>
    public static Vector3 logCellButtonPos1 = new Vector3(426, -60, 0);
    public static Vector3 logCellButtonPos2 = new Vector3(426, -180, 0);
    public static Vector3 logCellButtonPos3 = new Vector3(426, -300, 0);

    public UITabCtrl tabCtrl;

    public UIClubInfoDetailPage detailPage;
    public UIClubInfoMemberPage memberPage;
    public UIClubInfoCheckPage checkPage;
    public UIClubInfoLogPage logPage;
    public ClubBossWarehousePage warehousePage;

    public UILabel lblCheckCount;
    public GameObject objCheckCount;

    public UITextureCtrl roleImage;

    private int curSelTab;
    protected override void _OnOpen(params object[] obj)
    {
        // Reset so that a tab index from 0 to 4 selected afterwards is not treated as a repeat and
        // skipped by OnTabSelected.
        curSelTab = -1;
        // A single argument is cast to int and used as the tab index; any other argument count,
        // including none, falls back to the detail tab.
        if(obj.Length == 1)
        {
            tabCtrl.SelectTab((int)obj[0]);
        }
        else
        {
            tabCtrl.SelectTab(0);
        }

        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateCheckPrivilege, true);

        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_FENFAITEM, OnDistributeItemSuccess, true);

        // Subscribed here and removed in _OnClose, so the applicant badge follows each applicant
        // list that arrives while the panel is open.
        ClubDataCenter.applyClubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestApplyClubMemberInfo(false);
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046);
        }
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateCheckPrivilege);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_FENFAITEM, OnDistributeItemSuccess);
        ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateClubMemberGridUI;

        detailPage.CloseThisPanel();
        memberPage.CloseThisPanel();
        checkPage.CloseThisPanel();
        logPage.CloseThisPanel();
        warehousePage.CloseThisPanel();
    }


    private void UpdateClubMemberGridUI(params object[] obj)
    {
        // The badge is hidden while there are no applicants; the label is still set, to 0 in that
        // case.
        objCheckCount.SetActive(ClubDataCenter.applyClubMemberList.Count != 0);
        lblCheckCount.text = ClubDataCenter.applyClubMemberList.Count.ToString();
    } 

    private void UpdateCheckPrivilege(params object[] objs)
    {
        // Example: with agree 1 the check tab shows and the log and warehouse buttons sit at y
        // -180 and -300; otherwise the check tab hides and they move up to -60 and -180.
        tabCtrl.cellList[2].gameObject.SetActive(ClubDataCenter.myJobTempData.agree == 1);
        tabCtrl.cellList[3].transform.localPosition = ClubDataCenter.myJobTempData.agree == 1 ? logCellButtonPos2 : logCellButtonPos1;
        tabCtrl.cellList[4].transform.localPosition = ClubDataCenter.myJobTempData.agree == 1 ? logCellButtonPos3 : logCellButtonPos2;
    }

    private void OnDistributeItemSuccess(params object[] paras)
    {
        // The tip shows only while a positive pending count is set; resetting it to -1 keeps later
        // distribution callbacks silent until the count is set positive again.
        if (ClubBossDataCenter.CurSellCount > 0)
        {
            ClubBossDataCenter.CurSellCount = -1;
            UIPopTipsManager.PopText(StormLocalization.Get("Club_SendItemSuccess"), true, "ffffff");
        }
    }

    public void OnTabSelected(int select)
    {
        // Reselecting the current tab does nothing.
        if (curSelTab == select)
        {
            return;
        }
        curSelTab = select;
        // -1 closes every page; no later branch matches it, and values outside -1 to 4 change
        // nothing.
        if (curSelTab == -1)
        {
            //close all;
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        if (curSelTab == TAB_INDEX_DETAIL_PAGE)
        {
            detailPage.OpenThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_MEMBER_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.OpenThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_CHECK_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.OpenThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_LOG_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.OpenThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_WAEWHOUSE_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.OpenThisPanel();
        }
    }
}
