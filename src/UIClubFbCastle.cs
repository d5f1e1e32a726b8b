/*
 * One castle on the club battle map. Init sets the castle icon and subtitle according to the PVE
 * or PVP stage, plus the pass mark and the helped mark. UpdateHeroHelp refreshes the helper
 * counts: during fighting time it shows passed count and helpers, and otherwise it shows helpers
 * against the limit, with a warning. A click takes two steps. OnCastlePVE sets castleClicked and
 * requests the battle status, and CheckCastleClick later consumes that flag and opens either the
 * PVP panel or the help-hero panel. Null info clears the castle and hides it.
 */
using UnityEngine;
using FengBao_StaticData;
/// <summary>
/// 军团副本城池
/// </summary>
public class UIClubFbCastle : MonoBehaviour
{
    public UISprite sprPve;//军团城的图片
    public UILabel labelPve;//军团城的副标题
    public UISprite sprPass;//通关标记的图片

    public UILabel labelHelp;//帮助伙伴的文字
    public GameObject helpedGo;

    public UILabel labelHelpTips;//帮助伙伴的提示文字

    private ClubCastleInfo castleInfo;

    public const string SPRITE_PVE = "type_pve";//PVE图标
    public const string SPRITE_PVP = "type_pvp";//PVP图标

    private const string CLUB_BATTLE_PVECOMPLETETODY = "club_battle_pvecompletetody";
    private const string CLUB_BATTLE_PVPCOMPLETETODY = "club_battle_pvpcompletetody";
    private const string CLUB_BATTLE_PVE_UNCOMPLATETODAY = "club_battle_pve_uncomplatetoday";

    public static Color HELP_NUM_NORMAL_COLOR = Color.white;//上阵伙伴正常显示
    public static Color HELP_NUM_WARN_COLOR = Color.red;//上阵伙伴低于提示数量的提示

    public bool castleClicked = false;
    /// <summary>
    /// 初始化军团城
    /// </summary>
    /// <param name="info"></param>
    public void Init(ClubCastleInfo info)
    {
        this.castleInfo = info;
        // After a null Init, UpdateHeroHelp and OnCastlePVE return early because castleInfo is
        // null.
        if (castleInfo == null)
        {
            Clear();
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        ClubBattleTemplateVO clubBattleData = ClubBattleTemplateVODataCenter.GetTemplateVO(castleInfo.castleId, true);
        string str = string.Empty;
        // isCompletePve 0 picks the PVE sprite and the key nameID + "_pve". Any other value picks
        // PVP. If the template is missing, the subtitle stays empty.
        if (castleInfo.isCompletePve == 0)
        {
            sprPve.spriteName = SPRITE_PVE;
            if (clubBattleData != null)
            {
                str = StormLocalization.Get(clubBattleData.nameID + "_" + "pve");
            }
        }
        else
        {
            sprPve.spriteName = SPRITE_PVP;
            if (clubBattleData != null)
            {
                str = StormLocalization.Get(clubBattleData.nameID + "_" + "pvp");
            }
        }
        // NGUI's MakePixelPerfect resizes the sprite to the native size of the newly set sprite.
        sprPve.MakePixelPerfect();
        labelPve.text = str;

        sprPass.gameObject.SetActive(castleInfo.isFinishPvp == 1);

        // The helped mark appears only on the player's own castle.
        helpedGo.SetActive(castleInfo.castleId == ClubBattleDataCenter.myCastleId);

    }

    /// <summary>
    /// 更新伙伴帮助情况
    /// </summary>
    public void UpdateHeroHelp()
    {
        if (castleInfo == null)
        {
            return;
        }
        bool isHelped = (castleInfo.castleId == ClubBattleDataCenter.myCastleId);
        int helpNum = ClubBattleDataCenter.GetHeroHelpNumber(castleInfo.castleId);

        if (ClubBattleDataCenter.IsFighting()) //战斗时间
        {
            string strHelpNum = StormLocalization.Get("clubfb_passnum");
            int passNum = ClubBattleDataCenter.GetHeroPassNumber(castleInfo.castleId);
            labelHelp.text = string.Format(strHelpNum, passNum, helpNum);
            labelHelp.color = HELP_NUM_NORMAL_COLOR;

            helpedGo.SetActive(false);

            // On the player's own castle during fighting time, the entrance panel's start effect
            // is placed on sprPve until the player's battle has passed, and it is hidden after
            // that.
            if (isHelped)
            {
                if (ClubBattleDataCenter.isMyBattlePassed)
                {
                    UIClubFbEntrancePanel.instance.HideKaiZhanEffect();
                }
                else
				{
                    UIClubFbEntrancePanel.instance.ShowKaiZhanEffect(sprPve.transform);
                }
            }

            labelHelpTips.gameObject.SetActive(false);

        }
        else
        {
            string strHelpNum = StormLocalization.Get("club_help_num");
            // The text is formatted with the current helper count and the helpNum cap from the
            // club constants.
            labelHelp.text = string.Format(strHelpNum, helpNum, StaticDataCenter.GetClubConstVO().helpNum);
            helpedGo.SetActive(isHelped);

            // Below clubFbHelpTipNum, the count turns red. The tip bubble appears only if the
            // player's hero has not helped, and Invoke hides it after 5 seconds.
            if (helpNum >= StaticDataCenter.GetClubConstVO().clubFbHelpTipNum)
            {
                labelHelp.color = HELP_NUM_NORMAL_COLOR;
                labelHelpTips.gameObject.SetActive(false);
            }
            else
            {
                labelHelp.color = HELP_NUM_WARN_COLOR;
                if (!ClubBattleDataCenter.IsMyHeroHelped())//未帮助军城
                {
                    labelHelpTips.gameObject.SetActive(true);
                    labelHelpTips.text = StormLocalization.Get("clubfb_helptips");
                    Invoke("HideBubbleTips", 5);
                }
                else
                {
                    labelHelpTips.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 隐藏提示泡泡
    /// </summary>
    public void HideBubbleTips()
    {
        // CancelInvoke cancels every pending Invoke on this component, so a manual hide also
        // cancels the scheduled hide.
        CancelInvoke();
        labelHelpTips.gameObject.SetActive(false);
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        castleClicked = false;
        castleInfo = null;
    }

    /// <summary>
    /// Only OnCastlePVE sets castleClicked, and only after a non-null check. Clear resets the flag
    /// together with castleInfo.
    /// </summary>
    public void CheckCastleClick()
    {
        if (castleClicked)
        {
            castleClicked = false;
            // The PVP panel opens only during fighting time once PVE is complete. Otherwise the
            // help-hero panel opens. Both panels receive castleId.
            if (ClubBattleDataCenter.IsFighting()&& castleInfo.isCompletePve == 1)
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbPVPPanel", castleInfo.castleId);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbHelpHeroPanel", castleInfo.castleId);
            }
        }
    }

    public void OnCastlePVE()
    {
        if (castleInfo == null)
        {
            return;
        }
        castleClicked = true;
        ClubBattleDataCenter.RequestBattleStatus();
    }
}
