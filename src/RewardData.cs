/// <summary>
/// One reward: its kind, id and count, read and written as RewardDataBase does.
/// </summary>
public class RewardData : RewardDataBase {
}
