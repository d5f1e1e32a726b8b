/// <summary>
/// Broadcast.type: a player's horn or a system broadcast.
/// </summary>
public enum EmBroadcastType
{
    EmBroadcastTypePlayer = 1,
    EmBroadcastTypeSystem = 2,
}
