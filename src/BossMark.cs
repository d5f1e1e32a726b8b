/// <summary>
/// Boss marker that adds nothing to ActorMark.
/// </summary>
public class BossMark : ActorMark
{
}
