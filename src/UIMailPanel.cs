/*
 * Runs the mailbox panel: it lists mails in a grid through a GridAdapter and shows the picked mail
 * in one of two content views, picked by whether the mail has rewards. On open it registers four
 * data callbacks and asks MailDataCenter to check the mail list; on close it removes the same four
 * callbacks. List replies rebuild the grid and select its first row, while read and claim replies
 * redraw visible rows and update the count label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMailPanel : UIPanelCtrlBase
{
    public UISuperGrid mailItemGrid;
    public GameObject mailItemPerfab;
    GridAdapter mailGridAdapter;

    public UIMailContent contentview;
    public UIMailContent contentViewNoReword;

    public UILabel mailNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        contentview.OnClose();
        contentViewNoReword.OnClose();
        
        // The adapter is added once and reused on later opens, but Init runs on every open.
        if (mailGridAdapter == null)
        {
            mailGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        // Rows are matched by IsMailItemEquel, so two entries count as the same mail when their
        // email keys are equal.
        mailGridAdapter.Init(mailItemGrid, IsMailItemEquel);

        DynamicDataCenter.RequestData(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RequestData(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RequestData(EmDataType.CHECK_MAIL, CheckMail);
        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex);
        MailDataCenter.CheckMailList();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Each removal mirrors a registration in _OnOpen; the two lists must stay paired.
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_MAIL, CheckMail);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX, CheckAnnex);
        contentview.OnClose();
        contentViewNoReword.OnClose();
    }

    bool IsMailItemEquel(object leftObj, object rightObj)
    {
        MailData left = (MailData)leftObj;
        MailData right = (MailData)rightObj;

        if (left == null || right == null)
        {
            // A null on either side never counts as a match.
            return false;
        }

        if (left.email.key == right.email.key)
        {
            return true;
        }

        return false;
    }

    void GetMailList(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        List<MailData> mail = (List<MailData>)paras[0];
        RefreshGrid(mail);
        UpdateMailNum();
    }

    void UpDateMailList(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        List<MailData> mail = (List<MailData>)paras[0];
        RefreshGrid(mail);
        UpdateMailNum();
    }

    void CheckMail(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        mailGridAdapter.RefreshShowingItem();
        UpdateMailNum();
    }

    void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        // The reward panel receives the reward list carried by the claim reply message.
        GC_Receive_Annex_Msg msg = paras[0] as GC_Receive_Annex_Msg;
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", new object[] { msg.rewardDataList });
        mailGridAdapter.RefreshShowingItem();
        UpdateMailNum();
    }

    void RefreshGrid(List<MailData> mailList)
    {
        // Old rows are cleared first, so an empty list leaves an empty grid and both content views
        // closed.
        mailGridAdapter.ClearObjList();

        if (mailList == null || mailList.Count == 0)
        {
            contentview.OnClose();
            contentViewNoReword.OnClose();
            return;
        }
        mailGridAdapter.SetInfoList<MailData>(mailList, mailItemPerfab, this.gameObject, "OnMailItemClick");
        // Selecting index 0 shows the first mail's content right after each refresh.
        mailGridAdapter.SelectIndex(0);
        
    }

    void OnMailItemClick(UIMailItem mailItem)
    {
        // Both views close first so only the one matching the clicked mail stays open.
        contentview.OnClose();
        contentViewNoReword.OnClose();
        if (mailItem == null)
            return;
        if (mailItem.mailData.email.rewardDataList.Count > 0)
        {
            contentview.OnOpen(mailItem.mailData);
        }
        else
            contentViewNoReword.OnOpen(mailItem.mailData);
    }

    void UpdateMailNum()
    {
        List<MailData> mList = MailDataCenter.mailList;

         int read = 0;
        // The count is mails with status 1 over all mails; for example 3 such mails out of 10
        // shows "3/10".
        foreach (MailData data in mList)
        {
            if (data.email.status == 1)
            {
                read++;
            }

        }
        mailNum.text = string.Format("{0}/{1}",read,mList.Count);
    }

    public void OnDeleteAllClick()
    {
        // The delete request is sent only after the player confirms the notice.
        MUtils.ShowNotice(StormLocalization.Get("mail_delete_all_prompt"), () =>
        {
            EmailCGMessage.CG_Delete_Email();
        }, null);
        
    }
}
