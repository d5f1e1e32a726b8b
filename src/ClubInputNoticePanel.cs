/*
 * Edits the club announcement. Opening fills the input with the current text, or a localized
 * default when it is empty. OK normalizes and validates the text, then sends the modify request
 * and closes. A static callback, set by whoever opens the panel, runs once on close and is then
 * cleared.
 */
using UnityEngine;

public class ClubInputNoticePanel : UIPanelCtrlBase
{
    public UIInput inputNotice;

    protected override void _OnOpen(params object[] objs)
    {
        inputNotice.value = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
        inputNotice.defaultText = inputNotice.value;
    }

    public static VoidDelegate panelCloseCallback;
    protected override void _OnClose()
    {
        if (panelCloseCallback != null)
        {
            panelCloseCallback();
            panelCloseCallback = null;
        }
    }

    public void OnModifyOkBtnClicked()
    {
        string newNotice = inputNotice.value;
        // Newlines become spaces before the checks, so input made only of line breaks is no longer
        // empty and passes the first test.
        newNotice = newNotice.Replace('\n', ' ');
        if (string.IsNullOrEmpty(newNotice))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InputCannotBeEmpty"), true);
            return;
        }

        if (ClubDataCenter.noticeInfo.affiche == newNotice)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
            CloseClick();
            return;
        }

        // For example, a noticeCount of 30 allows a counted length of 60.
        if (MUtils.GetCharactorCount(newNotice) > StaticDataCenter.GetClubConstVO().noticeCount * 2)// 中文会算成2个字符
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubAffiche_MaxWords"), true);
            return;
        }

        ClubCGMessage.CG_Modify_Club_Affiche(newNotice, ClubDataCenter.clubInfo.id);

        CloseClick();
    }

    public void OnModifyCancelBtnClicked()
    {
        CloseClick();
    }
}
