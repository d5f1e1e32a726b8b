/// <summary>
/// Serializable row of settingID and regionID ints with branchNumber, centerServerAddress and
/// platformTypeName strings.
/// </summary>
[System.Serializable]
public class SettingTemplateVO
{
	public int settingID;
	public int regionID;
	public string branchNumber;
	public string centerServerAddress;
	public string platformTypeName;
}
