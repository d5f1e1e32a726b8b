/*
 * Handles arena messages from the server. Arena and defence formation data are stored in
 * ArenaDataCenter and then announced through DynamicDataCenter under ARENA_DATA without the
 * message itself. Opponent role data is fed to both the PvP and the other-player data centers, and
 * a successful worship shows pop-up texts. The lose-cooldown handler is empty, so that message has
 * no effect.
 */
using UnityEngine;

public class ArenaGCHandler
{
	public ArenaGCHandler()
	{
		       
	}

	// 显示竞技场信息
	public static void GC_Show_Arena(GC_Show_Arena_Msg msg)
    {
        ArenaDataCenter.OnArenaDataReceived(msg);
        // ReceiveData gets no payload here, so listeners have to read the arena state from
        // ArenaDataCenter, which is why the data is stored first.
        DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
        RedPointManager.GetInstance().PvpHaveStrongHero();
    }

	// 更新竞技场失败冷却时间
	public static void GC_Update_ArenaLoseCdTime(GC_Update_ArenaLoseCdTime_Msg msg)
    {
    }

	// 显示竞技场对方角色信息
	public static void GC_Show_RoleHero(GC_Show_RoleHero_Msg msg)
    {
        PvpDataCenter.ShowRoleHero(msg);
        OtherPlayerDataCenter.OnOthersRoleInfoReceived(msg);
        // The hero panel opens only in the club scene while a member is selected for detail; in
        // any other state the role data is just stored.
        if (Main.curState == GameState.GS_CLUB)
        {
            if (ClubDataCenter.curSelectedShowDetailMember != null)
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubRoleOwnHeroPanel");
            }
        }
    }

    // 显示竞技场对方英雄完整属性
    public static void GC_Select_RoleHero(GC_Select_RoleHero_Msg msg)
    {
        OtherPlayerDataCenter.OnOthersHeroAttributeDataReceived(msg);
    }

	// Arena阵型信息
	public static void GC_Arena_Embattle_Hero(GC_Arena_Embattle_Hero_Msg msg)
    {
        //防守阵型信息和记法英雄列表（英雄阵位，英雄血量，英雄GUID）
        ArenaDataCenter.OnMyFormationDataReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
    }

	// 挑战记录信息
	public static void GC_Arena_History(GC_Arena_History_Msg msg)
    {
        ArenaDataCenter.OnRecordBroken(msg);
    }

    public static void GC_Arena_Worship(GC_Arena_Worship_Msg msg)
    {
        // Feedback 1000 counts as success, and any other value shows nothing. The gold line
        // appears only when gold is positive: gold 50 appends 50 to the localized gold text.
        if (msg.feedback == 1000)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_WarshipSuccess"), true, "ffffff");
            if (msg.gold > 0)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("OrnamentResult_GetGold") + msg.gold, true, "ffffff");
            }
        }
    }
}
