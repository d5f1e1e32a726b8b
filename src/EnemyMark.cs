/// <summary>
/// Enemy marker that records which path the enemy follows.
/// </summary>
public class EnemyMark : ActorMark
{
    public int pathID;
}
