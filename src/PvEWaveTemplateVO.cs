/// <summary>
/// Serializable definition of one wave keyed by waveID. mapID, type, end, monster, coordinate and
/// speakIds are strings; every other field is an int, such as exp, money, lv and the mana values.
/// </summary>
[System.Serializable]
public class PvEWaveTemplateVO
{
	public int waveID;
	public string mapID;
	public string type;
	public int typeID;
	public string end;
	public string monster;
	public int spoils;
	public int exp;
	public int heroExp;
	public int money;
	public int endHP;
	public int hero;
	public int npc;
	public string coordinate;
	public int physical;
	public int lv;
	public int manaCap;
	public int startMana;
	public int win;
	public int lost;
	public int number;
	public string speakIds;
}
