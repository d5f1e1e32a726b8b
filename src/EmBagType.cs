/// <summary>
/// Bag kinds with values taken from EItemType; Hero equals EItemType.Hero.
/// </summary>
public enum EmBagType
{
    Hero = (int)EItemType.Hero,
}
