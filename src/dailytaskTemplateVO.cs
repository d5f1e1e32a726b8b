/// <summary>
/// Serializable daily task row: desc strings, icon, times and points, and two reward type, id and
/// num triples. It ends with a travel string and travelID, openlv, changesence, showserial and
/// playerExp.
/// </summary>
[System.Serializable]
public class dailytaskTemplateVO
{
	public int id;
	public string desc;
	public string descId;
	public int icon;
	public int times;
	public int points;
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	public string travel;
	public int travelID;
	public int openlv;
	public int changesence;
	public int showserial;
	public int playerExp;
}
