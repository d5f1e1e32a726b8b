using System.Collections.Generic;

/// <summary>
/// Static store for the player's mail. A mail's status is 1 while unread, 2 once read and 3 once
/// its attachment has been taken. Reading and taking are told to the open panel only, so that a
/// reopened panel does not show them again.
/// </summary>
public class MailDataCenter
{
    private const int StatusRead = 2;
    private const int StatusAnnexTaken = 3;

    public static List<MailData> mailList = new List<MailData>();

    private static bool isMailListReceived = false;

    /// <summary>
    /// Asks the server for the list unless it has been received already, in which case the kept
    /// list is told again (a panel opened anew draws it); isForce asks anyway.
    /// </summary>
    public static void CheckMailList(bool isForce = false)
    {
        if (isForce || !isMailListReceived)
        {
            EmailCGMessage.CG_Get_EmailList(true);
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, mailList);
        }
    }

    public static void GetMailList(GC_Get_Email_List_Msg msg)
    {
        isMailListReceived = true;
        mailList = new List<MailData>();
        foreach (Email email in msg.getEmailList)
        {
            mailList.Add(TurnMailData(email));
        }
        DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, mailList);
    }

    /// <summary>
    /// A mail already in the list is replaced, a new one goes first.
    /// </summary>
    public static void UpdateMailList(GC_UpDate_Email_List_Msg msg)
    {
        foreach (Email email in msg.updateEmailList)
        {
            MailData data = GetMailData(email.key);
            if (data != null)
                data.email = email;
            else
                mailList.Insert(0, TurnMailData(email));
        }
        DynamicDataCenter.ReceiveData(EmDataType.UPDATE_MAIL_LIST, mailList);
    }

    public static void ReadEmail(GC_Read_Email_Msg msg)
    {
        MailData data = GetMailData(msg.key);
        if (data != null && data.email.status < StatusRead)
            data.email.status = StatusRead;
        DynamicDataCenter.ReceiveSubData(EmDataType.CHECK_MAIL, msg);
    }

    public static void ReceiveAnnex(GC_Receive_Annex_Msg msg)
    {
        MailData data = GetMailData(msg.key);
        if (data != null)
            data.email.status = StatusAnnexTaken;
        DynamicDataCenter.ReceiveSubData(EmDataType.CHECK_ANNEX, msg);
    }

    private static MailData GetMailData(long key)
    {
        foreach (MailData data in mailList)
        {
            if (data.email.key == key)
                return data;
        }
        return null;
    }

    private static MailData TurnMailData(Email email)
    {
        MailData data = new MailData();
        data.email = email;
        return data;
    }

    public static void RemoveAllDatas()
    {
        isMailListReceived = false;
        mailList = new List<MailData>();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.GET_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.UPDATE_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_MAIL);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_ANNEX);
    }
}
