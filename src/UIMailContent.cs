/*
 * Shows the body of one mail with its parameters filled in, its reward grid, its claim button
 * state and an optional battle report button. Opening an entry with status 1 sends a read request.
 * Claim and report clicks send requests using the key and battle ID of the last opened mail.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMailContent : MonoBehaviour
{



    MailData mailData;
    public UILabel content;
    public AwardGridCtrl itemGrid;
    public UIButton3 useBtn;
    public GameObject viewPvp;

    public void OnOpen(MailData mailData)
    {
        gameObject.SetActive(true);
        this.mailData = mailData;

        if (mailData.email.status == 1)
        {
            EmailCGMessage.CG_Read_Email(mailData.email.key);
        }

        for (int i = 0; i < mailData.email.contentParamList.Count;i++ )
        {
            // A parameter starting with "$" is a localization key; for example "$abc" is replaced
            // with the localized text for "abc". The replacement is written back into the mail's
            // own parameter list.
            if (!string.IsNullOrEmpty(mailData.email.contentParamList[i]) && mailData.email.contentParamList[i].StartsWith("$"))
            {
                string key = mailData.email.contentParamList[i].Substring(1);
                mailData.email.contentParamList[i] = StormLocalization.Get(key);
            }
        }

        // The localized body is used as a format string, and the parameters fill its placeholders
        // in list order.
        content.text = string.Format(StormLocalization.Get(mailData.email.content), mailData.email.contentParamList.ToArray());

        if (mailData.email.rewardDataList.Count > 0)
        {
            // Status 3 disables the claim button; any other status with rewards leaves it usable.
            if (mailData.email.status == 3)
            {
                useBtn.BeDisabled();
            }
            else
            {
                useBtn.BeNormal();
            }
            RefreshItemList(mailData.email.rewardDataList);
        }
        else if (useBtn != null)
        {
            useBtn.BeDisabled();
        }

        // The report button appears only for a positive battle ID, which OnViewPvpClick also
        // checks before sending.
        if (mailData.email.battleinfoid > 0)
        {
            viewPvp.SetActive(true);
        }
        else
        {
            viewPvp.SetActive(false);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    void RefreshItemList(List<RewardData> list)
    {
        itemGrid.ShowAwards(list);
    }

    public void OnAnnexClick()
    {
        if(mailData==null)
            return;
        EmailCGMessage.CG_Receive_Annex(mailData.email.key);
    }

    public void OnViewPvpClick()
    {
        if (mailData.email.battleinfoid > 0)
        {
            PvpCGMessage.CG_PVP_Battle_Report(mailData.email.battleinfoid);
        }
    }
}
