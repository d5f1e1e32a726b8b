/// <summary>
/// Serializable task row: level, depict strings, type and conditions with three values, and two
/// open and openValue pairs. It also holds three reward triples named rewardTypeN, rewardIDN and
/// rewardN, then gotoID, tipsID and guideID.
/// </summary>
[System.Serializable]
public class TaskTemplateVO
{
	public int taskID;
	public int level;
	public string depict;
	public string depictID;
	public int type;
	public int conditions;
	public int value;
	public int value2;
	public int value3;
	public int open;
	public int openValue;
	public int open2;
	public int openValue2;
	public int rewardType1;
	public int rewardID1;
	public int reward1;
	public int rewardType2;
	public int rewardID2;
	public int reward2;
	public int rewardType3;
	public int rewardID3;
	public int reward3;
	public int gotoID;
	public string tipsID;
	public int guideID;
}
