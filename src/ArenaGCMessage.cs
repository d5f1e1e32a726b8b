/// <summary>
/// Receives the server's arena replies and hands them to ArenaGCHandler. CollectObservers binds
/// each message type to a reader method. Each reader builds a fresh message object, fills it from
/// the MsgReader, and forwards it only when MUtils.ShowGCMessageError returns false for its
/// feedback. A reply for which that call returns true stops here and never reaches the handler.
/// </summary>
public class ArenaGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each type is bound to the method of the same name, so a new arena reply needs both a
        // line here and a reader method below.
        Register(NetMessageType.GC_Show_Arena, GC_Show_Arena);
        Register(NetMessageType.GC_Update_ArenaLoseCdTime, GC_Update_ArenaLoseCdTime);
        Register(NetMessageType.GC_Show_RoleHero, GC_Show_RoleHero);
        Register(NetMessageType.GC_Select_RoleHero, GC_Select_RoleHero);
        Register(NetMessageType.GC_Arena_Embattle_Hero, GC_Arena_Embattle_Hero);
        Register(NetMessageType.GC_Arena_History, GC_Arena_History);
        Register(NetMessageType.GC_Arena_Worship, GC_Arena_Worship);
    }

    public void GC_Show_Arena(MsgReader reader)
    {
        GC_Show_Arena_Msg msg = new GC_Show_Arena_Msg();
        // Read consumes the reader before feedback is checked, so the whole reply is parsed even
        // when it is then dropped.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Show_Arena(msg);
        }
    }

    public void GC_Update_ArenaLoseCdTime(MsgReader reader)
    {
        GC_Update_ArenaLoseCdTime_Msg msg = new GC_Update_ArenaLoseCdTime_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Update_ArenaLoseCdTime(msg);
        }
    }

    public void GC_Show_RoleHero(MsgReader reader)
    {
        GC_Show_RoleHero_Msg msg = new GC_Show_RoleHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Show_RoleHero(msg);
        }
    }

    public void GC_Select_RoleHero(MsgReader reader)
    {
        GC_Select_RoleHero_Msg msg = new GC_Select_RoleHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Select_RoleHero(msg);
        }
    }

    public void GC_Arena_Embattle_Hero(MsgReader reader)
    {
        GC_Arena_Embattle_Hero_Msg msg = new GC_Arena_Embattle_Hero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Arena_Embattle_Hero(msg);
        }
    }

    public void GC_Arena_History(MsgReader reader)
    {
        GC_Arena_History_Msg msg = new GC_Arena_History_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Arena_History(msg);
        }
    }

    public void GC_Arena_Worship(MsgReader reader)
    {
        GC_Arena_Worship_Msg msg = new GC_Arena_Worship_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ArenaGCHandler.GC_Arena_Worship(msg);
        }
    }
}
