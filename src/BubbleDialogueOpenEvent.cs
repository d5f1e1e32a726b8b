/// <summary>
/// Its one member, StartBattle, is set to 1, so the default 0 matches no member.
/// </summary>
public enum BubbleDialogueOpenEvent
{
    StartBattle = 1, // 在出现开始遇战时的气泡框
}
