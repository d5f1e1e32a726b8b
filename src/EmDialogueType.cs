/// <summary>
/// 对话框类型
/// </summary>
public enum EmDialogueType
{
	/// <summary>
	/// Values are explicit, 0 to 5, and none (0) names no dialogue type.
	/// </summary>
	none = 0,
	waveOpenDlg = 1,
	startBattleDlg = 2,
	battlingDlg = 3,
	battleWinDlg = 4,
    enterBattleDlg=5
}
