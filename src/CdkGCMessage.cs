/// <summary>
/// Binds the GC_Draw_Cdk reply to a reader that decodes it and passes it to CdkGCHandler. The
/// reader forwards the message only when the feedback check returns false.
/// </summary>
public class CdkGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Draw_Cdk, GC_Draw_Cdk);
    }

    public void GC_Draw_Cdk(MsgReader reader)
    {
        GC_Draw_Cdk_Msg msg = new GC_Draw_Cdk_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            CdkGCHandler.GC_Draw_Cdk(msg);
        }
    }
}
