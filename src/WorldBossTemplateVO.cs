/// <summary>
/// Serializable boss row: bossID, a bossName string, art ids, attack and hp, three skill ids with
/// two chance fields, combat stats, bosstype and playerskill.
/// </summary>
[System.Serializable]
public class WorldBossTemplateVO
{
	public int ID;
	public int bossID;
	public string bossName;
	public int model;
	public int cardPicture;
	public int headPortrait;
	public int attack;
	public int hp;
	public int skill1;
	public int skill2;
	public int skill3;
	public int chance1;
	public int chance2;
	public int hit;
	public int dodge;
	public int crit;
	public int critDamage;
	public int tenacity;
	public int block;
	public int blockValue;
	public int storm;
	public int bosstype;
	public int playerskill;
}
