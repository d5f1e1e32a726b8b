/// <summary>
/// Task states valued 0, then 2 to 4; value 1 has no name.
/// </summary>
public enum ETaskState
{
    CannotReceive = 0,
    RECEIVE = 2,
    CANFINISH = 3,
    FINISH = 4,
}
