/// <summary>
/// Registers readers for three recruit reply types. Each parses its message and forwards it to the
/// RecruitGCHandler method of the same name only when MUtils.ShowGCMessageError returns false for
/// its feedback.
/// </summary>
public class RecruitGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_Recruit, GC_Show_Recruit);
        // This type has no matching send method in RecruitCGMessage, yet it is parsed and gated
        // the same way.
        Register(NetMessageType.GC_Hero_Recruit_Specially, GC_Hero_Recruit_Specially);
        Register(NetMessageType.GC_Hero_Recruit, GC_Hero_Recruit);
    }

    public void GC_Show_Recruit(MsgReader reader)
    {
        GC_Show_Recruit_Msg msg = new GC_Show_Recruit_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RecruitGCHandler.GC_Show_Recruit(msg);
        }
    }

    public void GC_Hero_Recruit_Specially(MsgReader reader)
    {
        GC_Hero_Recruit_Specially_Msg msg = new GC_Hero_Recruit_Specially_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RecruitGCHandler.GC_Hero_Recruit_Specially(msg);
        }
    }

    public void GC_Hero_Recruit(MsgReader reader)
    {
        GC_Hero_Recruit_Msg msg = new GC_Hero_Recruit_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RecruitGCHandler.GC_Hero_Recruit(msg);
        }
    }
}
