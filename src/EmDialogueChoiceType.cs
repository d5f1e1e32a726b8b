/// <summary>
/// 对话选择类型
/// </summary>
public enum EmDialogueChoiceType
{
	/// <summary>
	/// Values are explicit, 1 to 3, and 0 names no choice.
	/// </summary>
	otherDlg = 1,	//转到对话
	enterWave = 2,	//开始战斗
	finishCurDlg = 3 //喷泡
}
