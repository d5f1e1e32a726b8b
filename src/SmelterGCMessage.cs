/// <summary>
/// Routes four smelter reply types from the server to their handlers: CollectObservers registers
/// each message type with the method that decodes it. Every handler builds a fresh message object
/// and reads it from reader before anything else, so the stream is consumed even when the reply
/// reports an error. MUtils.ShowGCMessageError then checks msg.feedback, and SmelterGCHandler
/// receives the message only when that call returns false. For example, a decompose reply whose
/// feedback makes ShowGCMessageError return true never reaches
/// SmelterGCHandler.GC_Smelter_Decompose.
/// </summary>
public class SmelterGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Smelter_Decompose, GC_Smelter_Decompose);
        Register(NetMessageType.GC_Smelter_Recover, GC_Smelter_Recover);
        Register(NetMessageType.GC_Smelter_Show_Decompose, GC_Smelter_Show_Decompose);
        Register(NetMessageType.GC_Smelter_Show_Recover, GC_Smelter_Show_Recover);
    }

    public void GC_Smelter_Decompose(MsgReader reader)
    {
        GC_Smelter_Decompose_Msg msg = new GC_Smelter_Decompose_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SmelterGCHandler.GC_Smelter_Decompose(msg);
        }
    }

    public void GC_Smelter_Recover(MsgReader reader)
    {
        GC_Smelter_Recover_Msg msg = new GC_Smelter_Recover_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SmelterGCHandler.GC_Smelter_Recover(msg);
        }
    }

    public void GC_Smelter_Show_Decompose(MsgReader reader)
    {
        GC_Smelter_Show_Decompose_Msg msg = new GC_Smelter_Show_Decompose_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SmelterGCHandler.GC_Smelter_Show_Decompose(msg);
        }
    }

    public void GC_Smelter_Show_Recover(MsgReader reader)
    {
        GC_Smelter_Show_Recover_Msg msg = new GC_Smelter_Show_Recover_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SmelterGCHandler.GC_Smelter_Show_Recover(msg);
        }
    }
}
