/// <summary>
/// BattleNormalSetVO.gameMode of a purgatory stage, whose first fight is a PVP check
/// (EBattleGameMode.PVP).
/// </summary>
public class EmGameMode
{
    public const int Hell = (int)EBattleGameMode.PVP;
}
