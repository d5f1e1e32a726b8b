/// <summary>
/// The red flash over the battle screen when an end point is hurt; LevelManagerBattle.ShowEndPointHurtEffect opens it
/// and plays its animation.
/// </summary>
public class BloodPackage : UIPanelCtrlBase
{
}
