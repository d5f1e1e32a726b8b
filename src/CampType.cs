/// <summary>
/// Three camps valued 1 to 3, leaving 0 unused as the default.
/// </summary>
public enum CampType
{
    Hero = 1,
    Enemy = 2,
    SceneInteractive = 3,
}
