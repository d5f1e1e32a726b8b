/*
 * Battle HUD for PvP fights. It forwards per-side hero setup, HP/MP and combo updates to the left
 * or right PvpPanelInfo, and shows the round number, skill damage and a skill-name label that
 * follows the caster. One button either skips the battle or, in tower fights that cannot be
 * skipped, cycles the game speed. ShowSkipButton must run before SkipPlay or OnPlaySpeed, since it
 * sets canSkipPlay and canPlaySpeed3. The chosen speed lives in a static field, so it carries into
 * the next tower fight and is reset to 1 when the panel closes.
 */
using UnityEngine;
using System.Collections.Generic;


public class PvpPanel : UIPanelCtrlBase
{
    public GameObject roundObj;
    public UILabel labelRoundNum;

    public GameObject skillDamageObj;
    public UILabel skillDamageNum;

    public PvpPanelInfo leftPvpInfo;
    public PvpPanelInfo rightPvpInfo;

    public UISprite sprCastSkillBlack;
    public UIFollowMainCam uiSkillName;
    public UILabel labelSkillName;

    public UISprite sprSkip;
    public UILabel labelSkip;

    private BattleBehaviorDamage behaviorDamage;
    private bool canPlaySpeed3;
    public bool canSkipPlay;

    public const string SKIP_BUTTON_OPEN = "button_small";
    public const string SKIP_BUTTON_CLOSE = "Jump_B";
    private const float SHOW_SKILL_NAME_DURATION = 2f;

    /// <summary>
    /// Static so the last chosen speed survives between panel instances; Init reapplies it for
    /// tower fights.
    /// </summary>
    static int lastPlaySpeed = 1;

    public void Init()
    {
        sprSkip.gameObject.SetActive(true);
        ShowSkipButton();

        sprCastSkillBlack.gameObject.SetActive(false);
        uiSkillName.gameObject.SetActive(false);
        skillDamageObj.SetActive(false);

        // The round label starts at "20" until SetRound updates it.
        labelRoundNum.text = "20";
        roundObj.SetActive(true);

        // Speed is restored only when the button acts as a speed toggle, that is, in a tower fight
        // without skipping.
        if (!canSkipPlay && PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            PlaySpeed(lastPlaySpeed);
        }
    }

    protected override void _OnClose()
    {
        ClearHeroList();
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    public void ClearHeroList()
    {
        // Returns the game to normal speed if the fight ran faster.
        if (lastPlaySpeed > 1)
        {
            PlaySpeed(1);
        }
    }

    public void InitHeroInfo(bool left, string roleName, long maxHp, int traitLv, int fightCap, int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp)
    {
        if (left)
        {
            leftPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp);
        }
        else
        {
            rightPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp);
        }
    }

    public void SetRound(short round)
    {
        this.labelRoundNum.text = round.ToString();
    }

    public void ChangeHeroBuff(bool left, List<int> buffList)
    {
    }

    public void ClearOneHeroIcon(bool left, int heroIndex)
    {
    }

    public void SetHeroInfo(bool left, long curHp, long maxHp, int curMp)
    {
        if (left)
        {
            leftPvpInfo.SetHeroInfo(curHp, maxHp, curMp);
        }
        else
        {
            rightPvpInfo.SetHeroInfo(curHp, maxHp, curMp);
        }
    }

    public void ShowSkillDamage(long damage)
    {
        if (behaviorDamage == null)
        {
            // The damage behaviour is added once and reused for later hits.
            behaviorDamage = skillDamageObj.AddComponent<BattleBehaviorDamage>();
        }

        skillDamageNum.text = damage.ToString();
        behaviorDamage.Init(skillDamageObj.transform);
    }

    public void SetHeroKillCombo(bool left, int combo)
    {
        if (left)
        {
            leftPvpInfo.SetHeroKillCombo(left, combo);
        }
        else
        {
            // left is false in this branch, so both sides pass true as isMe and the combo is shown
            // on either side.
            rightPvpInfo.SetHeroKillCombo(!left, combo);
        }
    }

    public void ShowCastSkillBlack(bool show)
    {
        sprCastSkillBlack.gameObject.SetActive(show);
        sprCastSkillBlack.alpha = 0.75f;
    }

    public void ShowSkillName(Transform ownerTrans, string skillName, float yOffset)
    {
        labelSkillName.text = skillName;

        // The animation is keyed by this panel's instance ID, which _OnClose uses to stop it.
        UIAnimCenter.StartAnim(this.GetInstanceID(), uiSkillName.transform, Vector3.one,
                               CurveMethod.Scale_Appear, 0.2f);

        uiSkillName.SetFollow(ownerTrans, 0, yOffset);
        // The label follows the caster and hides itself after SHOW_SKILL_NAME_DURATION seconds.
        uiSkillName.SetDeactiveTime(SHOW_SKILL_NAME_DURATION);
        uiSkillName.gameObject.SetActive(true);
    }

    public void ShowSkipButton()
    {
        canSkipPlay = CanSkipPlay();
        if (canSkipPlay)
        {
            sprSkip.spriteName = SKIP_BUTTON_OPEN;
            labelSkip.text = StormLocalization.Get("Battle_jump");
        }
        else if (PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            // Speed 3 is allowed when either the VIP level or the role level reaches its constant
            // threshold.
            canPlaySpeed3 = RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetConstVO().towerSpeedThreeVIP
                            || RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetConstVO().towerSpeedThreeLevel;
            sprSkip.spriteName = SKIP_BUTTON_OPEN;
            if (labelSkip != null)
            {
                // In this mode the button label shows the current speed, e.g. "x 2".
                labelSkip.text = "x " + lastPlaySpeed;
            }
        }
        else
        {
            sprSkip.spriteName = SKIP_BUTTON_CLOSE;
            labelSkip.text = StormLocalization.Get("Battle_jump");
        }
    }

    public void PlaySpeed(int speed)
    {
        lastPlaySpeed = speed;
        Main.SetGameSpeed(speed);
        if (labelSkip != null)
        {
            labelSkip.text = "x " + lastPlaySpeed;
        }
    }

    public void OnPlaySpeed()
    {
        // Speeds cycle 1 → 2 → 3 → 1; without speed-3 rights, 2 goes back to 1 with a tip naming
        // the level and VIP needed.
        if (lastPlaySpeed == 1)
        {
            PlaySpeed(2);
        }
        else if (lastPlaySpeed == 2)
        {
            if (canPlaySpeed3)
            {
                PlaySpeed(3);
            }
            else
            {
                string tip = string.Format(StormLocalization.Get("speedThreeSkip"),
                                           StaticDataCenter.GetConstVO().towerSpeedThreeLevel,
                                           StaticDataCenter.GetConstVO().towerSpeedThreeVIP);
                UIPopTipsManager.PopText(tip, true, "ffffff");
                PlaySpeed(1);
            }
        }
        else
        {
            PlaySpeed(1);
        }
    }

    private bool CanSkipPlay()
    {
        // Checks run in order and the first match decides. Boss fights always skip, then
        // Main.myIcon equal to 1 allows it, and tower fights defer entirely to the tower data
        // center. Other modes skip once the role level reaches the open level of new-function
        // template 40, or when the VIP privilege has pvpSkip above zero.
        if (PvpDataCenter.pvpType == EmPVPType.WorldBoss || PvpDataCenter.pvpType == EmPVPType.ClubBoss)
        {
            return true;
        }

        if (Main.myIcon == 1)
        {
            return true;
        }

        if (PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            return InfiniteTowerDataCenter.CouldSKipPVP();
        }

        if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= NewFunctionTemplateVODataCenter.GetTemplateVO(40, true).openLv)
        {
            return true;
        }

        VipPrivilegeTemplateVO vipVO = RoleDataCenter.GetVipPrivilegeTemplateVo();
        if (vipVO.pvpSkip > 0)
        {
            return true;
        }

        return false;
    }

    public void SkipPlay()
    {
        // When skipping is not allowed, tower fights reuse the button to change speed and other
        // modes only show a tip.
        if (!canSkipPlay)
        {
            if (PvpDataCenter.pvpType != EmPVPType.Tower)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("clickTips40"), false, "ffffff");
            }
            else
            {
                OnPlaySpeed();
            }
        }
        else
        {
            LevelManagerPVP.instance.SkipBattle();
        }
    }
}
