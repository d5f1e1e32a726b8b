/// <summary>
/// Four effect flight paths with implicit values 0 to 3; None is the default.
/// </summary>
public enum EffectFlyType
{
    None,
    Line,
    Parabola,
    Bounce
}
