/// <summary>
/// Club job ids; a lower id is a higher job, 1 being the leader.
/// </summary>
public enum EmClubJob
{
    CJ_Leader1 = 2,
}
