/// <summary>
/// Sends a code string as one UTF field followed by the zero-short trailer, passing needWait to
/// SendPackage.
/// </summary>
public class CdkCGMessage : CGMessage
{
    public static void CG_Draw_Cdk(string cdk, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Draw_Cdk);
        msgWriter.writeUTF(cdk);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
