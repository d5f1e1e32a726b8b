/// <summary>
/// Dispatches nine system reply types from the server to SystemGCHandler. CollectObservers pairs
/// each message type with the method of the same name, and each of those methods follows one
/// pattern. It builds a fresh message object and reads it fully from reader first, so the stream is
/// consumed even when the reply reports a failure. It then passes msg.feedback to
/// MUtils.ShowGCMessageError and calls the matching SystemGCHandler method only when that returns
/// false. For example, a GC_Key reply for which ShowGCMessageError returns true is decoded but
/// never reaches SystemGCHandler.GC_Key. A new reply type needs both a Register call and such a
/// method.
/// </summary>
public class SystemGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Sys_Reward, GC_Sys_Reward);
        Register(NetMessageType.GC_System_Time, GC_System_Time);
        Register(NetMessageType.GC_User_Unusual, GC_User_Unusual);
        Register(NetMessageType.GC_Sys_Backstage, GC_Sys_Backstage);
        Register(NetMessageType.GC_Sys_Exit, GC_Sys_Exit);
        Register(NetMessageType.GC_Get_Equipment_Ornaments, GC_Get_Equipment_Ornaments);
        Register(NetMessageType.GC_Send_WorldOut, GC_Send_WorldOut);
        Register(NetMessageType.GC_WorldOut_Content, GC_WorldOut_Content);
        Register(NetMessageType.GC_Key, GC_Key);
    }

    public void GC_Sys_Reward(MsgReader reader)
    {
        GC_Sys_Reward_Msg msg = new GC_Sys_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Sys_Reward(msg);
        }
    }

    public void GC_System_Time(MsgReader reader)
    {
        GC_System_Time_Msg msg = new GC_System_Time_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_System_Time(msg);
        }
    }

    public void GC_User_Unusual(MsgReader reader)
    {
        GC_User_Unusual_Msg msg = new GC_User_Unusual_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_User_Unusual(msg);
        }
    }

    public void GC_Sys_Backstage(MsgReader reader)
    {
        GC_Sys_Backstage_Msg msg = new GC_Sys_Backstage_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Sys_Backstage(msg);
        }
    }

    public void GC_Sys_Exit(MsgReader reader)
    {
        GC_Sys_Exit_Msg msg = new GC_Sys_Exit_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Sys_Exit(msg);
        }
    }

    public void GC_Get_Equipment_Ornaments(MsgReader reader)
    {
        GC_Get_Equipment_Ornaments_Msg msg = new GC_Get_Equipment_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Get_Equipment_Ornaments(msg);
        }
    }

    public void GC_Send_WorldOut(MsgReader reader)
    {
        GC_Send_WorldOut_Msg msg = new GC_Send_WorldOut_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Send_WorldOut(msg);
        }
    }

    public void GC_WorldOut_Content(MsgReader reader)
    {
        GC_WorldOut_Content_Msg msg = new GC_WorldOut_Content_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_WorldOut_Content(msg);
        }
    }

    public void GC_Key(MsgReader reader)
    {
        GC_Key_Msg msg = new GC_Key_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SystemGCHandler.GC_Key(msg);
        }
    }
}
