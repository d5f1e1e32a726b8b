public class BroadcastEx
{
    /// <summary>
    /// Broadcast.type values, as switch cases.
    /// </summary>
    public class playType
    {
        public const int PlayerPlayType = (int)EmBroadcastType.EmBroadcastTypePlayer;
        public const int SystemPlayType = (int)EmBroadcastType.EmBroadcastTypeSystem;
    }
}
