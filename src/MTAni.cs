/// <summary>
/// Play times of a ModelAnimation; None plays the clip for its own length.
/// </summary>
public class MTAni
{
    public const int None = 0;
}
