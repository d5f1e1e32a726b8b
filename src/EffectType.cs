/// <summary>
/// Skill effect type of a summon that starts hung up, until a SummonShow effect releases it.
/// </summary>
public enum EffectType
{
    HangUp = 14,
}
