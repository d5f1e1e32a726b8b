/// <summary>
/// Handles one reply type. GC_PVP_Battle is parsed and reaches PvpGCHandler only when
/// ShowGCMessageError returns false for its feedback.
/// </summary>
public class PvpGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_PVP_Battle, GC_PVP_Battle);
    }

    public void GC_PVP_Battle(MsgReader reader)
    {
        GC_PVP_Battle_Msg msg = new GC_PVP_Battle_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PvpGCHandler.GC_PVP_Battle(msg);
        }
    }
}
