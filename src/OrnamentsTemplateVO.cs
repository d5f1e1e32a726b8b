/// <summary>
/// Serializable definition row for one ornament. It holds name and type strings with their ID
/// strings, art, grade, sell and stack ints, then eight stats, each a base field followed by an Up
/// field, and closes with exp, drop and hit values.
/// </summary>
[System.Serializable]
public class OrnamentsTemplateVO
{
	public int ornamentsID;
	public string name;
	public string nameID;
	public string ornamentsType;
	public string ornamentsTypeID;
	public int piture;
	public int grade;
	public int equipType;
	public int sell;
	public int fragment;
	public int stack;
	public int attack;
	public int attackUp;
	public int hp;
	public int hpUp;
	public int hit;
	public int hitUp;
	public int crit;
	public int critUp;
	public int dodge;
	public int dodgeUp;
	public int tenacity;
	public int tenacityup;
	public int block;
	public int blockup;
	public int storm;
	public int stormup;
	public int exp;
	public int basis;
	public int robot;
	public int player;
	public int gethit;
	/// <summary>
	/// The two correction fields are the only floats in this class; every other numeric field is an
	/// int.
	/// </summary>
	public float dropcorrect;
	public float gethitcorrect;
	public int isGold;
}
