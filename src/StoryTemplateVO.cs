/// <summary>
/// Serializable story row: name strings, five numbered heroID and equipID pairs, two attribute and
/// attributeNum pairs, and tips strings. The heroID fields are strings while the equipID fields are
/// ints.
/// </summary>
[System.Serializable]
public class StoryTemplateVO
{
	public int ID;
	public string storyNameID;
	public string storyName;
	public string heroID1;
	public int equipID1;
	public string heroID2;
	public int equipID2;
	public string heroID3;
	public int equipID3;
	public string heroID4;
	public int equipID4;
	public string heroID5;
	public int equipID5;
	public int attribute1;
	public int attributeNum1;
	public int attribute2;
	public int attributeNum2;
	public string storyTipsID;
	public string storyTips;
}
