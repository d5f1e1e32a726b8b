/*
 * Club browsing panel with two views: the paged list of all clubs and a search-result list. Opened
 * with a GC_Search_Club_Msg argument, it shows search results. Opened without one, it subscribes
 * to the club-list callback, requests page 1 and draws whatever ClubDataCenter already holds. As
 * the all-club grid shows items, RequestPageClubInfo asks for the pages around the visible one.
 * Clicking a row requests that club's details, and club creation starts with a name refresh
 * request.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubAddUIPanel : UIPanelCtrlBase
{
    public GameObject noticeNoSearchResult;
    public GameObject allClubObjLst;
    public GameObject searchResultClubObjLst;
    public UISuperGrid allClubGrid;
    public UISuperGrid searchResultClubGrid;
    public UIInput inputSearchTxt;
    public GameObject prefabCommunityaddItem;

    /// <summary>
    /// Last page handled by RequestPageClubInfo; -1 means none yet, so the first callback always
    /// sends requests.
    /// </summary>
    private short curShowPage = -1;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            GC_Search_Club_Msg msg = (GC_Search_Club_Msg)obj[0];
            UpdateSearchResultCommunityItemGridUI(msg.clubList);
        }
        else
        {
            ClubDataCenter.clubListReceivedCallBack += UpdateCommunityItemGridUI;
            ClubDataCenter.RequestPageClubInfo(1);
            curShowPage = -1;
            UpdateCommunityItemGridUI();
        }
    }

    protected override void _OnClose()
    {
        ClubDataCenter.clubListReceivedCallBack -= UpdateCommunityItemGridUI;
        // Redraws once after unsubscribing, which also switches the visible view back to the
        // all-club list.
        UpdateCommunityItemGridUI();
    }

    private void UpdateSearchResultCommunityItemGridUI(List<ClubInfoBean> club)
    {
        allClubObjLst.gameObject.SetActive(false);
        searchResultClubObjLst.gameObject.SetActive(true);
        // A null list keeps the search view shown without touching its grid or the no-result
        // notice.
        if (club == null)
        {
            return;
        }
        noticeNoSearchResult.SetActive(club.Count == 0);
        // The last argument is true only while the grid holds no items yet.
        searchResultClubGrid.SetInfoList(club, prefabCommunityaddItem, false, searchResultClubGrid.itemInfoCount == 0);
        searchResultClubGrid.SetCallBackFunction(base.gameObject, "OnCommunityAddItemClicked", true);
    }

    void UpdateCommunityItemGridUI(params object[] obj)
    {
        allClubObjLst.gameObject.SetActive(true);
        searchResultClubObjLst.gameObject.SetActive(false);
        if (ClubDataCenter.showClubInfoLst == null)
        {
            return;
        }
        // Clearing before adding keeps a single RequestPageClubInfo handler however often the list
        // redraws.
        allClubGrid.onShowItem = null;
        allClubGrid.onShowItem += RequestPageClubInfo;
        allClubGrid.SetInfoList(ClubDataCenter.showClubInfoLst, prefabCommunityaddItem,
            false, allClubGrid.itemInfoCount == 0);
        allClubGrid.SetCallBackFunction(gameObject, "OnCommunityAddItemClicked", true);
    }

    public void OnCommunityAddItemClicked(ClubAddItemCtrl ctrl)
    {
        if (ctrl != null && ctrl.clubInfo != null)
            ClubCGMessage.CG_Show_Club_Info(ctrl.clubInfo.id);
    }

    public void OnBtnSearchClubClicked()
    {
        // Empty text and the localized placeholder text are not sent.
        if (string.IsNullOrEmpty(inputSearchTxt.label.text) ||
            inputSearchTxt.label.text==StormLocalization.Get("CommunityAdd_search_infomation"))
            return;
        ClubCGMessage.CG_Search_Club(inputSearchTxt.label.text);
    }

    public void OnBtnCreatClubClicked()
    {
        // Reaching either the level or the VIP threshold is enough; the tip passes createVip
        // first, then createLv.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetClubConstVO().createLv ||
            RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetClubConstVO().createVip)
        {
            // Makes ClubCreateUIPanel run InitUI on its next open.
            ClubCreateUIPanel.isOpenPanel = true;
            ClubCGMessage.CG_ReFresh_Club_Name();
        }
        else
        {
            UIPopTipsManager.PopText(string.Format(
                StormLocalization.Get("Club_Create_Club_Condition"), 
                StaticDataCenter.GetClubConstVO().createVip, 
                StaticDataCenter.GetClubConstVO().createLv));
        }
    }

    public void RequestPageClubInfo(int dataIndex)
    {
        TDDebug.LogClub("UISuperGrid回调：" + dataIndex);
        // Pages hold ten items: dataIndex 25 gives page 3, so pages 2 and 4 are requested, but not
        // page 3 itself. Further indices within page 3 return early.
        int page = dataIndex / 10 + 1;
        if (curShowPage == page)
        {
            return;
        }
        curShowPage = (short)page;
        ClubDataCenter.RequestPageClubInfo((short)(curShowPage - 1));
        ClubDataCenter.RequestPageClubInfo((short)(curShowPage + 1));
    }

    public void OnSearchTextChanged()
    {
        if (string.IsNullOrEmpty(inputSearchTxt.label.text))
        {
            allClubObjLst.gameObject.SetActive(true);
            searchResultClubObjLst.gameObject.SetActive(false);
        }
        else
        {
            allClubObjLst.gameObject.SetActive(false);
            noticeNoSearchResult.SetActive(false);
            searchResultClubObjLst.gameObject.SetActive(true);
        }
    }
}
