public enum DebugLevel
{
    /// <summary>
    /// Values are implicit: Error is 0, Warning 1, Info 2 and Detail 3.
    /// </summary>
    Error,
    Warning,
    Info,
    Detail
}
