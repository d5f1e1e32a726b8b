public enum DebugLevel
{
    /// <summary>
    /// Values are implicit: Error is 0, Warning 1, Info 2, Detail 3 and Debug 4.
    /// </summary>
    Error,
    Warning,
    Info,
    Detail,
    Debug
}
