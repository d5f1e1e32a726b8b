//自动生成
using UnityEngine;

public class HaremCGMessage : CGMessage
{
    #region CG methods

    public HaremCGMessage()
    {
    }
    /// <summary>
    /// 显示女侍信息-21200
    /// </summary>
    public static void CG_Show_Harem_Info(bool needWait = true)
    {
        // No arguments: only the ID and the trailing short 0 are written.
        msgWriter = ObtainWriter(21200);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 女侍交互-21202
    /// </summary>
    public static void CG_Harem_Interact(int haremId, bool needWait = true)
    {
        // The reply comes back under 21203, one above this ID.
        msgWriter = ObtainWriter(21202);
        // haremId is the only argument and is written as an int; CG_Harem_Award below uses the
        // same layout under 21204.
        msgWriter.writeInt(haremId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 领取女侍交互奖励-21204
    /// </summary>
    public static void CG_Harem_Award(int haremId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21204);
        // The reply is handled at 21205.
        msgWriter.writeInt(haremId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
