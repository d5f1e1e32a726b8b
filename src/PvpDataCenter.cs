/*
 * Stores one PVP battle as the two sides and the battle info list, then starts the scene that fits
 * where the player is.
 */
using System.Collections.Generic;

/// <summary>
/// One side of a battle as shown: name, level, image, hero list and pet.
/// </summary>
public class PvpPlayerInfo
{
	public string name;
    public List<HeroBean> heroBeanList = new List<HeroBean>();
	public int level;
	public int image;
    public RolePet godBeast;
}

public class PvpDataCenter
{
    public static GC_Boss_battle_reward_Msg worldBossBattleResult;
    public static GC_Grab_Result_Msg pvpBattleResult;

    public static PvpPlayerInfo leftInfo = new PvpPlayerInfo();
	public static PvpPlayerInfo rightInfo = new PvpPlayerInfo();
	public static int result;
    public static EmPVPType pvpType = EmPVPType.None;

	public static List<PVPBattleInfo> pvpBattleList = new List<PVPBattleInfo>();

    public static string enemyName;
    public static int enemyLevel;
    public static int enemyImage;
    public static long enemyPower;
    public static int enemyRank;
    public static Pet myGodBeast;
    public static Pet enemyGodBeast;

    public static void SetPvpBattleInfo(GC_PVP_Battle_Msg msg)
    {
        result = msg.iswin;
		// A name starting with $ is a localization key, so $abc is looked up as abc. Without $,
		// the own name is used as sent, while the enemy name still goes through the lookup.
		if(!string.IsNullOrEmpty(msg.myName) && msg.myName.StartsWith("$"))
		{
			leftInfo.name = StormLocalization.Get(msg.myName.Substring(1));
		}
		else 
		{
			leftInfo.name = msg.myName;
		}

        leftInfo.level = msg.myLv;
		leftInfo.image = msg.myImage;
		leftInfo.godBeast = msg.myGodBeast;
		leftInfo.heroBeanList = msg.myHeroList;

		if(!string.IsNullOrEmpty(msg.enemyName) && msg.enemyName.StartsWith("$"))
		{
			rightInfo.name = StormLocalization.Get(msg.enemyName.Substring(1));
		}
		else 
		{
			rightInfo.name = StormLocalization.Get(msg.enemyName);
		}
         
		rightInfo.level =  msg.enemyLv;
		rightInfo.image = msg.enemyImage;
         rightInfo.godBeast = msg.enemyGodBeast;
		rightInfo.heroBeanList = msg.enemyHeroList;

		pvpBattleList = msg.battleInfoList;

        // In the tower with skip set no scene starts; in a club or club battle the club scene
        // starts; anywhere else the regular PVP scene starts.
        if (Main.IsInTower() && Main.pvpSkipPlay)
        {
        }
        else if(Main.IsInClub() || Main.IsInClubBattle())
        {
            Main.StartClubPVPScene();
        }
        else
        {
            Main.StartPvpBattleScene();
        }
    }
	
	public static void RemoveAllDatas()
	{
		// Only the hero lists and battle list are cleared; names, levels and results stay until
		// the next battle overwrites them.
		leftInfo.heroBeanList.Clear();
		rightInfo.heroBeanList.Clear();
		pvpBattleList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.PVP_SHOW_ROLE_HERO);
	}

    public static void ShowRoleHero(GC_Show_RoleHero_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.PVP_SHOW_ROLE_HERO, msg);
    }
}
