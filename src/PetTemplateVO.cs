/// <summary>
/// Serializable definition row for one pet level and star. It holds name and level strings, art
/// ids, unlock parameters and a block of combat stats. It also carries starUp and advanced groups,
/// each written as a type, an id and a number field, plus blessing settings.
/// </summary>
[System.Serializable]
public class PetTemplateVO
{
	public int ID;
	public string sacredName;
	public string sacredNameID;
	public int model;
	public int headIcon;
	public int sacredLv;
	public string sacredLvID;
	public int upgradeType;
	public int sacredStar;
	public int sacredType;
	public int unlock;
	public int parameter1;
	public int parameter2;
	public int effectId;
	public int buffTime;
	public int grade;
	public int hp;
	public int attack;
	public int armor;
	public int magicResistance;
	public int dodge;
	public int hit;
	public int crit;
	public int critDamage;
	public int tenacity;
	public int block;
	public int blockValue;
	public int storm;
	public string propertyTypeDescribeID;
	public int starUpType;
	public int starUpID;
	public int starUpNum;
	public int advancedType;
	public int advancedId;
	public int advancedNum;
	/// <summary>
	/// The two chance and rate pairs, numbered 1 and 2, are separate fields rather than an array,
	/// so a third pair would need new fields.
	/// </summary>
	public int critChance1;
	public int rate1;
	public int critChance2;
	public int rate2;
	public int blessingValue;
	public int thresholdValueOfBlessing;
	public int group;
	public int upperLimit;
	public int lowerLimit;
	public int technicalSkill;
	public int ImpactNumber;
	public int cleaningTime;
}
