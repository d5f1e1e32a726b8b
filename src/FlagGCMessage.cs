//自动生成
using UnityEngine;

public class FlagGCMessage : GCMessage
{

    /// <summary>
    /// Binds seven IDs, not in numeric order. 11205, 11207 and 11214 follow their requests by one,
    /// while 11208, 11210, 11211 and 11212 match no request ID plus one.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(11205, GC_Install_Flag);
        Register(11207, GC_Compose_Flag);
        Register(11214, GC_Compose_All_Flag);
        // GC_Get_PetList is bound to 11208, whereas its like-named sender uses 11215.
        Register(11208, GC_Get_PetList);
        // The update handlers at 11211 and 11212 have no sender in FlagCGMessage.
        Register(11212, GC_Update_PetList);
        Register(11210, GC_Get_FlagList);
        Register(11211, GC_Update_FlagList);
    }
    /// <summary>
    /// 装备镶嵌灵气葫芦 11205
    /// </summary> 
    public void GC_Install_Flag(MsgReader reader)
    {
        // Every handler here decodes a fresh message from the reader and forwards it to
        // FlagGCHandler only when ShowGCMessageError returns false for its feedback.
        GC_Install_Flag_Msg msg = new GC_Install_Flag_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            FlagGCHandler.GC_Install_Flag(msg);
        }
    }
    /// <summary>
    /// 合成宝物 11207
    /// </summary> 
    public void GC_Compose_Flag(MsgReader reader)
    {
        GC_Compose_Flag_Msg msg = new GC_Compose_Flag_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            FlagGCHandler.GC_Compose_Flag(msg);
        }
    }
    /// <summary>
    /// 合成宝物 11214
    /// </summary> 
    public void GC_Compose_All_Flag(MsgReader reader)
    {
        // The single-compose and compose-all replies use separate message types and separate
        // FlagGCHandler methods.
        GC_Compose_All_Flag_Msg msg = new GC_Compose_All_Flag_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            FlagGCHandler.GC_Compose_All_Flag(msg);
        }
    }
    /// <summary>
    /// 获取灵气葫芦属性列表 11208
    /// </summary> 
    public void GC_Get_PetList(MsgReader reader)
    {
        GC_Get_PetList_Msg msg = new GC_Get_PetList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            FlagGCHandler.GC_Get_PetList(msg);
        }
    }
    /// <summary>
    /// 11212
    /// </summary> 
    public void GC_Update_PetList(MsgReader reader)
    {
        GC_Update_PetList_Msg msg = new GC_Update_PetList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Pet-list updates go to their own handler, separate from GC_Get_PetList.
            FlagGCHandler.GC_Update_PetList(msg);
        }
    }
    /// <summary>
    ///  11210
    /// </summary> 
    public void GC_Get_FlagList(MsgReader reader)
    {
        GC_Get_FlagList_Msg msg = new GC_Get_FlagList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Gated by feedback like every handler in this class.
            FlagGCHandler.GC_Get_FlagList(msg);
        }
    }
    /// <summary>
    /// 11211
    /// </summary> 
    public void GC_Update_FlagList(MsgReader reader)
    {
        GC_Update_FlagList_Msg msg = new GC_Update_FlagList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Flag-list updates (11211) are forwarded separately from the list reply at 11210.
            FlagGCHandler.GC_Update_FlagList(msg);
        }
    }

}
