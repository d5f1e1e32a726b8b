/// <summary>
/// Names four tip behaviors with implicit values 0 to 3; None is the default.
/// </summary>
public enum BattleTipBehaviorType
{
    None,
    BlowOut,
    Breathe,
    Combo,
}
