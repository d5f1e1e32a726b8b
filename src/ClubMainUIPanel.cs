/*
 * Drives the club main screen. Opening requests the club's public info and shows the announcement
 * when flagged. Closing is deferred to Update until loading is idle. Entering battle waits for the
 * server reply before it opens the entrance panel.
 */
using UnityEngine;

public class ClubMainUIPanel : UIPanelCtrlBase
{
    public GameObject noticeGroup;
    public UILabel noticeText;
    public UILabel noticeAuthor;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoRequested);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoRequested);
    }

    bool isBackToCity;
    /// <summary>
    /// The close button only cancels asset loads and sets the flag. The exit runs once asset
    /// loading is over and no loading is active, and clearing the flag makes it run once.
    /// </summary>
    void Update()
    {
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver() && !LoadingManager.IsLoading())
        {
            isBackToCity = false;
            LevelManagerClub.ExitClub();
            this.CloseClick();
        }
    }

    /// <summary>
    /// 进入军团战
    /// </summary>
    public void EnterClubBattle()
    {
        // The callback is registered before the request is sent and removes itself on its first
        // reply, so each entry opens the entrance panel once.
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattleSuccess);
        ClubBattleDataCenter.RequestEnterBattle();
    }

    public void OnEnterBattleSuccess(params object[] param)
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattleSuccess);
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbEntrancePanel");
    }

    public void OnClubInfoRequested(params object[] param)
    {
        // showAnnouncement is cleared after display, so later info replies skip the notice until
        // something sets the flag again.
        if (ClubDataCenter.showAnnouncement)
        {
            noticeGroup.SetActive(true);
            noticeText.text = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
            noticeAuthor.text = "掌门: " + ClubDataCenter.clubInfo.leadName;
            ClubDataCenter.showAnnouncement = false;
        }
    }

    public void OnCloseBtnClicked()
    {
        AssetBundleLoader.CancelLoadAsset();
        isBackToCity = true;        
    }

    public void OnNoticeGroupClicked()
    {
        noticeGroup.SetActive(false);

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank);
    }
}
