/// <summary>
/// Serializable all-int row: succinctStagelimit, succinctLimitLv and liburaryuseID under an ID.
/// </summary>
[System.Serializable]
public class SuccinctslimitTemplateVO
{
	public int ID;
	public int succinctStagelimit;
	public int succinctLimitLv;
	public int liburaryuseID;
}
