/// <summary>
/// Serializable definition row with name strings, art and unlock ints, and grade. It also holds two
/// numbered add-property, type and value groups, a describe string with its ID, and sacredLevel.
/// </summary>
[System.Serializable]
public class SacredTemplateVO
{
	public int ID;
	public string sacredName;
	public string sacredNameID;
	public int picture;
	public int model;
	public int headIcon;
	public int unlock;
	public int grade;
	public int addProperty1;
	public int propertyType1;
	public int propertyValue1;
	public int addProperty2;
	public int propertyType2;
	public int propertyValue2;
	public string propertyTypeDescribe;
	public string propertyTypeDescribeID;
	public int sacredLevel;
}
