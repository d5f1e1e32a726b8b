//自动生成
using UnityEngine;

public class EmailGCMessage : GCMessage
{

    /// <summary>
    /// Four of the five IDs are a request ID plus one (10900 to 10901, 10903 to 10904, 10905 to
    /// 10906, 10907 to 10908). 10902 has no sender in EmailCGMessage.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(10901, GC_Get_Email_List);
        Register(10902, GC_UpDate_Email_List);
        Register(10904, GC_Read_Email);
        Register(10906, GC_Receive_Annex);
        Register(10908, GC_Delete_Email);
    }
    /// <summary>
    /// 请求邮件列表-10901
    /// </summary> 
    public void GC_Get_Email_List(MsgReader reader)
    {
        // Decodes the message, checks its feedback, then forwards it; EmailGCHandler is called
        // only when ShowGCMessageError returns false.
        GC_Get_Email_List_Msg msg = new GC_Get_Email_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EmailGCHandler.GC_Get_Email_List(msg);
        }
    }
    /// <summary>
    /// 新邮件到达-10902
    /// </summary> 
    public void GC_UpDate_Email_List(MsgReader reader)
    {
        // Handles 10902, which no request in EmailCGMessage produces; it is gated by feedback like
        // the other handlers.
        GC_UpDate_Email_List_Msg msg = new GC_UpDate_Email_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EmailGCHandler.GC_UpDate_Email_List(msg);
        }
    }
    /// <summary>
    /// 查看邮件-10904
    /// </summary> 
    public void GC_Read_Email(MsgReader reader)
    {
        GC_Read_Email_Msg msg = new GC_Read_Email_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EmailGCHandler.GC_Read_Email(msg);
        }
    }
    /// <summary>
    /// 领取邮件附件-10906
    /// </summary> 
    public void GC_Receive_Annex(MsgReader reader)
    {
        GC_Receive_Annex_Msg msg = new GC_Receive_Annex_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Forwarded only on non-error feedback, so a failed attachment claim never reaches
            // EmailGCHandler.GC_Receive_Annex.
            EmailGCHandler.GC_Receive_Annex(msg);
        }
    }
    /// <summary>
    /// 删除邮件-10908
    /// </summary> 
    public void GC_Delete_Email(MsgReader reader)
    {
        GC_Delete_Email_Msg msg = new GC_Delete_Email_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // The same feedback gating applies to the delete reply.
            EmailGCHandler.GC_Delete_Email(msg);
        }
    }

}
