/// <summary>
/// GC_Accept_Apply_Msg.applyState.
/// </summary>
public class ApplyState
{
    public const int CAN_JOIN = 1;
}
