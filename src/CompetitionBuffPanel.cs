/*
 * Shows the buff a player has drawn, or a button to draw one. OnOpen shows the buff id from
 * buffDataMsg, falling back to mainMsg until that arrives, and requests fresh buff data.
 * OnBuffReceived redraws once the data comes. OnCloseClicked drops that callback before returning
 * to the main field page.
 */
using UnityEngine;

/// <summary>
/// Buff page of the competition main field: a top-eight player draws one talent buff during the
/// betting-buff stage; the drawn buff is shown with its icon and value.
/// </summary>
public class CompetitionBuffPanel : MonoBehaviour
{
    public const string buffContentLocalLiztion = "Competition_Buff_Content";

    public UIImageCtrl buffIcon;
    public UILabel buffDesLabel;
    public GameObject btnSelectBuff;

    public void OnOpen()
    {
        DynamicDataCenter.RequestData(EmDataType.Competition_Buff, OnBuffReceived, true);
        ShowBuff(CompetitionDataCenter.buffDataMsg == null ? CompetitionDataCenter.mainMsg.buffId : CompetitionDataCenter.buffDataMsg.buffId);
    }

    void OnBuffReceived(params object[] paras)
    {
        if (CompetitionDataCenter.buffDataMsg != null)
        {
            ShowBuff(CompetitionDataCenter.buffDataMsg.buffId);
        }
    }

    void ShowBuff(int buffId)
    {
        // A buffId of 0 or below shows the select button and clears the icon and text.
        btnSelectBuff.SetActive(buffId <= 0);
        buffIcon.gameObject.SetActive(buffId > 0);
        if (buffId <= 0)
        {
            buffDesLabel.text = string.Empty;
            return;
        }
        CompetitionBuffTemplateVO buff = CompetitionBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
        buffIcon.SetImage(buff.buffImageID);
        // The sign comes from libraryId (1 gives "+", anything else "-"), and the magnitude is
        // buffId divided by 100 with two decimals; for example, buffId 250 shows 2.50.
        buffDesLabel.text = string.Format(StormLocalization.Get(buffContentLocalLiztion), buff.libraryId == 1 ? "+" : "-", (buff.buffId / 100d).ToString("F2"));
    }

    public void OnSelectBuffClicked()
    {
        ContestCGMessage.CG_Select_Buff(true);
    }

    public void OnCloseClicked()
    {
        // Removing the callback first stops a late reply from redrawing the hidden panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Buff, OnBuffReceived);
        CompetitionMainFieldPage mainFieldPage = GetComponentInParent<CompetitionMainFieldPage>();
        gameObject.SetActive(false);
        mainFieldPage.mainObj.SetActive(true);
        mainFieldPage.CheckBuffIconState();
    }
}
