/// <summary>
/// Star sprites of a wave, by the number of stars won.
/// </summary>
public class FbWaveListItemCtrl
{
    public static string[] starSpriteNames = new string[] { "star_000", "star_001", "star_002", "star_003" };
}
