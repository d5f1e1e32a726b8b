/*
 * Entrance screen of the club battle. On open it becomes the static instance, hides the battle
 * effect, fills the first-kill label and subscribes to four battle data types. The enter reply
 * binds each castle view to its castle data, then refreshes the helpers and the status. Later hero
 * and status updates only refresh. The static instance is set only while the panel is open, so
 * other code can move or hide the effect and refresh the first-kill label through it.
 */
using UnityEngine;

/// <summary>
/// Entrance of the club battle: the four castles with their helpers, the battle state, the club
/// that took the castles first, and the way to the level choice and the ranks.
/// </summary>
public class UIClubFbEntrancePanel : UIPanelCtrlBase
{
    public static UIClubFbEntrancePanel instance;

    public UIClubFbCastle[] castles = new UIClubFbCastle[4];
    public GameObject kaiZhanEffect;
    public UILabel lblStatus;
    public UILabel lblFirstKill;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        HideKaiZhanEffect();
        UpdateFirstKill();
        // Only the enter request passes the extra true argument; the others use the default.
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattle, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, OnHeroUpdate);
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_HERO, OnHeroUpdate);
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_STATUS, OnBattleStatus);
    }

    protected override void _OnClose()
    {
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattle);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, OnHeroUpdate);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_HERO, OnHeroUpdate);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_STATUS, OnBattleStatus);
    }

    void OnEnterBattle(params object[] objs)
    {
        for (int i = 0; i < castles.Length; i++)
        {
            // Castle view i is bound to entry i, so clubCastleInfos needs at least as many entries
            // as there are castle views.
            castles[i].Init(ClubBattleDataCenter.clubCastleInfos[i]);
        }
        // Helpers and status are redrawn at once, since the castle data has just been set.
        OnHeroUpdate();
        ShowStatus();
    }

    void OnHeroUpdate(params object[] objs)
    {
        foreach (UIClubFbCastle castle in castles)
        {
            // Only active castles refresh their helpers; inactive ones are skipped.
            if (castle.gameObject.activeSelf)
            {
                castle.UpdateHeroHelp();
            }
        }
    }

    /// <summary>
    /// A castle clicked before the status reply opens its panel now.
    /// </summary>
    void OnBattleStatus(params object[] objs)
    {
        ShowStatus();
        foreach (UIClubFbCastle castle in castles)
        {
            // Each castle checks for a click that arrived before the status was known.
            castle.CheckCastleClick();
        }
        OnHeroUpdate();
    }

    void ShowStatus()
    {
        // The status number selects the localization key; status 2, for example, reads
        // "clubfb_status_2".
        lblStatus.text = StormLocalization.Get("clubfb_status_" + ClubBattleDataCenter.clubBattleStatus);
    }

    public void ShowKaiZhanEffect(Transform target)
    {
        kaiZhanEffect.SetActive(true);
        kaiZhanEffect.transform.position = target.position;
    }

    public void HideKaiZhanEffect()
    {
        kaiZhanEffect.SetActive(false);
    }

    public void UpdateFirstKill()
    {
        GC_Club_Battle_FirstKill_Msg msg = ClubBattleDataCenter.firstKillMsg;
        // The label stays empty until a first-kill message has been stored.
        lblFirstKill.text = msg == null ? string.Empty : msg.clubName + " " + msg.clubLordName;
    }

    public void OnSelectLevelBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFBSelectedLevelPanel");
    }

    public void OnRankBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFBRankPanel");
    }

    public void OnBackBtnClicked()
    {
        // Inside the battle, Back leaves for the club scene; anywhere else it just closes this
        // panel.
        if (Main.IsInClubBattle())
        {
            Main.StartClubScene();
        }
        else
        {
            CloseClick();
        }
    }
}
