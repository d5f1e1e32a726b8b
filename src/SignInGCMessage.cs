/// <summary>
/// Registers decoders for the two sign-in replies. Each decodes a fresh message object and forwards
/// it to SignInGCHandler only when ShowGCMessageError on its feedback returns false.
/// </summary>
public class SignInGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_SignIn, GC_Show_SignIn);
        Register(NetMessageType.GC_SignIn, GC_SignIn);
    }

    public void GC_Show_SignIn(MsgReader reader)
    {
        GC_Show_SignIn_Msg msg = new GC_Show_SignIn_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SignInGCHandler.GC_Show_SignIn(msg);
        }
    }

    public void GC_SignIn(MsgReader reader)
    {
        GC_SignIn_Msg msg = new GC_SignIn_Msg();
        msg.Read(reader);
        // A flagged feedback means SignInGCHandler.GC_SignIn is never called for this reply.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SignInGCHandler.GC_SignIn(msg);
        }
    }
}
