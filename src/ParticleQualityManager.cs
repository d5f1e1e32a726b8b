/// <summary>
/// Whether particle effects run at low quality; the graphics setting sets it.
/// </summary>
public class ParticleQualityManager
{
    public static bool lowQuality;
}
