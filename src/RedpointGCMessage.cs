/// <summary>
/// Registers a reader for the red-point reply; a reply whose feedback MUtils.ShowGCMessageError
/// reports as an error is not passed to RedpointGCHandler.
/// </summary>
public class RedpointGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Red_Point, GC_Red_Point);
    }

    public void GC_Red_Point(MsgReader reader)
    {
        GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RedpointGCHandler.GC_Red_Point(msg);
        }
    }
}
