/// <summary>
/// Declares no requests: nothing in the client sends the worship or ballot requests (11400-11408).
/// </summary>
public class ImpressCGMessage : CGMessage
{
}
