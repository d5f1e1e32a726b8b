/// <summary>
/// Four box states with implicit values 0 to 3; none is the default.
/// </summary>
public enum BoxStaus
{
    none,
    Opened,
    CanOpen,
    close
}
