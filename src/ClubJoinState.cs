/// <summary>
/// GC_Join_Club_Msg.state: joined at once, or waiting for the club to check the application, as
/// the club's join setting (1 everybody, 2 check) decides.
/// </summary>
public class ClubJoinState
{
    public const int JOIN = 1;
    public const int APPLY_WAIT_FOR_CHECK = 2;
}
