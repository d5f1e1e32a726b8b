/// <summary>
/// Serializable coin row: name, type and their ID strings, plus piture and trait ints.
/// </summary>
[System.Serializable]
public class coinTemplateVO
{
	public int ID;
	public string name;
	public string nameID;
	public string type;
	public string typeID;
	public int piture;
	public int trait;
}
