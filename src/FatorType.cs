/// <summary>
/// Item types of the fated list; each value is the EItemType of the same thing.
/// </summary>
public enum FatorType
{
    hero = (int)EItemType.Hero,
}
