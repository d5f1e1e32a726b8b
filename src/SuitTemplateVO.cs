/// <summary>
/// Serializable suit row: id, two name strings and four equipid fields. Then come three groups
/// numbered 1 to 3, each a num field followed by four property and pronum pairs.
/// </summary>
[System.Serializable]
public class SuitTemplateVO
{
	public int id;
	public string suitname;
	public string namelange;
	public int equipid1;
	public int equipid2;
	public int equipid3;
	public int equipid4;
	public int num1;
	/// <summary>
	/// In a name like property23 the first digit picks the group and the second the pair, so it is
	/// group 2, pair 3.
	/// </summary>
	public int property11;
	public int pronum11;
	public int property12;
	public int pronum12;
	public int property13;
	public int pronum13;
	public int property14;
	public int pronum14;
	public int num2;
	public int property21;
	public int pronum21;
	public int property22;
	public int pronum22;
	public int property23;
	public int pronum23;
	public int property24;
	public int pronum24;
	public int num3;
	public int property31;
	public int pronum31;
	public int property32;
	public string pronum32;
	public int property33;
	public int pronum33;
	public int property34;
	public int pronum34;
}
