/*
 * Detail tab of the club info panel. Its owner shows and hides it through OpenThisPanel and
 * CloseThisPanel, which pair the data subscriptions. All three club data types route to the single
 * UpdateClubInfo, which redraws everything from ClubDataCenter on every call, so the order of the
 * replies does not matter. The action buttons follow the flags of the player's job row, and quit
 * and dissolve send their request only after a confirmation.
 */
using UnityEngine;

/// <summary>
/// Detail tab of the club info panel: the club's name, level, exp, leader and notice, and the
/// actions the player's job allows (notice, join setting, rename, quit, dissolve).
/// </summary>
public class UIClubInfoDetailPage : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblLeader;
    public UILabel lblExp;
    public UILabel lblNotice;
    public UILabel lblMyContribute;
    public GameObject btnModifyNotice;
    public GameObject btnJoinSetting;
    public GameObject btnRename;
    public GameObject btnQuit;
    public GameObject btnDissolve;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        // Each subscription here is removed in CloseThisPanel with the same callback, so the two
        // must be called in pairs.
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateClubInfo, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_NOTICE_INFO, UpdateClubInfo, true);
    }

    public void CloseThisPanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateClubInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_NOTICE_INFO, UpdateClubInfo);
        gameObject.SetActive(false);
    }

    void UpdateClubInfo(params object[] objs)
    {
        ClubPublicInfoBean info = ClubDataCenter.clubInfo;
        // Each section is skipped while its data is null, leaving the label's previous text in
        // place.
        if (info != null)
        {
            lblName.text = info.clubName;
            lblLevel.text = "Lv." + info.lv;
            lblLeader.text = info.leadName;
            lblExp.text = info.clubExp.ToString();
        }
        if (ClubDataCenter.noticeInfo != null)
        {
            // A null or empty notice shows the localized default text instead.
            lblNotice.text = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
        }
        if (ClubDataCenter.myInfo != null)
        {
            lblMyContribute.text = ClubDataCenter.myInfo.curContribute.ToString();
        }
        JobTemplateVO job = ClubDataCenter.myJobTempData;
        // A button shows only when its job flag equals 1. Without job data, every action is
        // hidden.
        btnModifyNotice.SetActive(job != null && job.notice == 1);
        btnJoinSetting.SetActive(job != null && job.setup == 1);
        btnRename.SetActive(job != null && job.changeName == 1);
        btnQuit.SetActive(job != null && job.exit == 1);
        btnDissolve.SetActive(job != null && job.dissolution == 1);
    }

    public void OnModifyNoticeBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubInputNoticePanel");
    }

    public void OnJoinSettingBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubJoinSettingPanel");
    }

    public void OnRenameBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubNamePanel");
    }

    public void OnQuitBtnClicked()
    {
        // Nothing is sent unless the player confirms. The club id is read at confirmation time,
        // not at click time.
        MUtils.ShowNotice(StormLocalization.Get("Club_Quit_Confirm"), () => ClubCGMessage.CG_Quit_Club(ClubDataCenter.clubInfo.id), null);
    }

    public void OnDissolveBtnClicked()
    {
        // Dissolving uses the same confirm-then-send flow as quitting.
        MUtils.ShowNotice(StormLocalization.Get("Club_Dissolve_Confirm"), () => ClubCGMessage.CG_Dissolve_Club(ClubDataCenter.clubInfo.id), null);
    }
}
