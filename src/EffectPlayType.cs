/// <summary>
/// Five effect play types valued 1 to 5; the default 0 matches none of them.
/// </summary>
public enum EffectPlayType
{
    RELEASE = 1,
    FLIGHT = 2,
    PLACEMENT = 3,
    HITDAMAGE = 4,
    HITCURE = 5
}
