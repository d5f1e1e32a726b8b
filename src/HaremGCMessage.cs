//自动生成
using UnityEngine;

public class HaremGCMessage : GCMessage
{

    /// <summary>
    /// Three replies, each at its request ID plus one: 21200 to 21201, 21202 to 21203 and 21204 to
    /// 21205.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(21201, GC_Show_Harem_Info);
        Register(21203, GC_Harem_Interact);
        Register(21205, GC_Harem_Award);
    }
    /// <summary>
    /// 显示女侍信息 21201
    /// </summary> 
    public void GC_Show_Harem_Info(MsgReader reader)
    {
        // Decodes into a fresh message and forwards it to HaremGCHandler only when
        // ShowGCMessageError returns false; a true result drops it.
        GC_Show_Harem_Info_Msg msg = new GC_Show_Harem_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HaremGCHandler.GC_Show_Harem_Info(msg);
        }
    }
    /// <summary>
    /// 女侍交互 21203
    /// </summary> 
    public void GC_Harem_Interact(MsgReader reader)
    {
        GC_Harem_Interact_Msg msg = new GC_Harem_Interact_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HaremGCHandler.GC_Harem_Interact(msg);
        }
    }
    /// <summary>
    /// 领取女侍交互奖励 21205
    /// </summary> 
    public void GC_Harem_Award(MsgReader reader)
    {
        GC_Harem_Award_Msg msg = new GC_Harem_Award_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // A failed award reply stops at the feedback check, so HaremGCHandler.GC_Harem_Award
            // receives only non-error messages.
            HaremGCHandler.GC_Harem_Award(msg);
        }
    }

}
