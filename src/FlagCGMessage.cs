//自动生成
using UnityEngine;

public class FlagCGMessage : CGMessage
{
    #region CG methods

    public FlagCGMessage()
    {
    }
    /// <summary>
    /// 装备镶嵌灵气葫芦-11204
    /// </summary>
    public static void CG_Install_Flag(int flag1id, int position, bool needWait = true)
    {
        // The writer is fetched for 11204, then flag1id and position are written as ints in that
        // order, before the trailing short 0.
        msgWriter = ObtainWriter(11204);
        msgWriter.writeInt(flag1id);
        msgWriter.writeInt(position);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 合成宝物-11206
    /// </summary>
    public static void CG_Compose_Flag(int flagcodeid, bool needWait = true)
    {
        msgWriter = ObtainWriter(11206);
        // Single-int payload; CG_Compose_All_Flag at 11213 sends no id at all.
        msgWriter.writeInt(flagcodeid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 合成宝物-全部-11213
    /// </summary>
    public static void CG_Compose_All_Flag( bool needWait = true)
    {
        // Composes without naming a flag; the reply is registered at 11214.
        msgWriter = ObtainWriter(11213);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取灵气葫芦属性列表-11215
    /// </summary>
    public static void CG_Get_PetList( bool needWait = true)
    {
        // Sends 11215, but the handler named GC_Get_PetList in FlagGCMessage is registered under
        // 11208.
        msgWriter = ObtainWriter(11215);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
