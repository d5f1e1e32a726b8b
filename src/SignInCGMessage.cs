/// <summary>
/// Sends sign-in requests: CG_Show_SignIn carries only the closing zero short, and CG_SignIn writes
/// the type int first. Both use the shared static msgWriter.
/// </summary>
public class SignInCGMessage : CGMessage
{
    public static void CG_Show_SignIn(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_SignIn);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_SignIn(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_SignIn);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
