//自动生成
using UnityEngine;

public class EmailCGMessage : CGMessage
{
    #region CG methods

    public EmailCGMessage()
    {
    }
    /// <summary>
    /// 请求邮件列表-10900
    /// </summary>
    public static void CG_Get_EmailList(bool needWait = true)
    {
        // Requests the mail list with no arguments; the list reply is handled under 10901.
        msgWriter = ObtainWriter(10900);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 查看邮件-10903
    /// </summary>
    public static void CG_Read_Email(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(10903);
        // key identifies one mail and is written as a long; CG_Receive_Annex uses the same kind of
        // key.
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 领取邮件附件-10905
    /// </summary>
    public static void CG_Receive_Annex(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(10905);
        // Same layout as CG_Read_Email, a long key plus the trailing short, but under 10905, with
        // its reply at 10906.
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 删除邮件-10907
    /// </summary>
    public static void CG_Delete_Email(bool needWait = true)
    {
        msgWriter = ObtainWriter(10907);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
