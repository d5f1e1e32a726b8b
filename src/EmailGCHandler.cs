/// <summary>
/// Passes mail replies (the list, updates, read results and attachment claims) into MailDataCenter,
/// which holds the mailbox state the mail UI reads.
/// </summary>
public class EmailGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-获取邮件列表
    /// </summary>
    public static void GC_Get_Email_List(GC_Get_Email_List_Msg msg)
    {
        MailDataCenter.GetMailList(msg);
    }

    /// <summary>
    /// 游戏GC事件-更新邮件
    /// </summary>
    public static void GC_UpDate_Email_List(GC_UpDate_Email_List_Msg msg)
    {
        // Updates use UpdateMailList rather than GetMailList, which keeps the full load and later
        // changes on separate paths.
        MailDataCenter.UpdateMailList(msg);
    }

    /// <summary>
    /// 游戏GC事件-阅读邮件
    /// </summary>
    public static void GC_Read_Email(GC_Read_Email_Msg msg)
    {
        MailDataCenter.ReadEmail(msg);
    }

    /// <summary>
    /// 游戏GC事件-领取附件
    /// </summary>
    public static void GC_Receive_Annex(GC_Receive_Annex_Msg msg)
    {
        // Attachment claims go to their own receiver, separate from reading a mail.
        MailDataCenter.ReceiveAnnex(msg);
    }

    /// <summary>
    /// 游戏GC事件-删除邮件
    /// </summary>
    public static void GC_Delete_Email(GC_Delete_Email_Msg msg)
    {
    }

    #endregion
}
