/*
 * Shows one stage of a level and sends the fight, replay and PvP-check requests for it. Opening
 * resolves the level and wave IDs, fills the fixed texts and awards, then registers
 * UpdateWaveStateInfo for battle-field and player data. That callback refreshes the stars and
 * attempts left, and decides whether fight or reset is shown. The button handlers read the stored
 * template, waveStateData and remainTimes, so they rely on that callback having run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// Detail panel for a normal stage: name, stars, stamina cost, rewards and attempts left, with
/// fight, single and multi replay, reset and line-up actions. A stage with a PvP check that has
/// not been passed starts the PvP check instead of the fight.
/// </summary>
public class FbWaveDetailPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Upper bound for the multi-replay button; OnBtnSaoDangManyTimesClicked lowers it to the
    /// number of attempts left.
    /// </summary>
    public const int SAODANG_MANY_TIMES = 5;

    /// <summary>
    /// Read once when the panel opens and reset right away, so it affects only the next opening.
    /// </summary>
    public static bool showGetMoreStarAnima = false;
    /// <summary>
    /// Set when the fight button starts a PvP check in place of the fight; nothing here clears it.
    /// </summary>
    public static bool isGoingToPvpInPve = false;

    public UILabel lblName;
    public UILabel lblResumeTili;
    public UILabel lblFightTimes;
    public HeroStarQualityCtrl waveStarsCtrl;
    public GameObject getMoreStarAnima;
    public AwardGridCtrl awardGrid;
    /// <summary>
    /// Fixed-award slots, filled from the front by ShowAwards; unused slots are hidden.
    /// </summary>
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
    public GameObject fightBtn;
    public GameObject resetBtn;

    int curLevelID;
    int curWaveID;
    BattleNormalSetVO battleNormalSetVO;
    WaveInfo waveStateData;
    /// <summary>
    /// Attempts left, refreshed by UpdateWaveStateInfo and checked by the fight and replay
    /// handlers.
    /// </summary>
    int remainTimes;

    /// <summary>
    /// Arguments are (waveID), (levelID, waveID) or, from a level of the normal map, (levelID): then
    /// the level's normal wave reached last; a wave's level is its ID divided by 100.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        // Examples: (30512) gives level 305 and wave 30512; (305, 30512) gives the same; (305) is
        // below 10000, so it is taken as the level.
        curWaveID = (int)obj[obj.Length - 1];
        curLevelID = obj.Length > 1 ? (int)obj[0] : curWaveID / 100;
        if (obj.Length == 1 && curWaveID < 10000)
        {
            curLevelID = curWaveID;
            // Each qualifying wave overwrites curWaveID, so the last one in the returned order
            // wins; if none qualifies, curWaveID keeps the level ID.
            foreach (int waveID in StaticDataCenter.GetBattleNormalsInLevel(curLevelID))
            {
                if (waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWave && EnumCollection.IsNormalWithout(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true)))
                {
                    curWaveID = waveID;
                }
            }
        }
        battleNormalSetVO = StaticDataCenter.GetBattleNormalTemplate(curWaveID);

        BattleLevelInfoVO battleLevelInfoVO = StaticDataCenter.GetBattleLevelInfoTemplate(curLevelID);
        lblName.text = StormLocalization.Get(battleLevelInfoVO.levelInfoName) + "." + StormLocalization.Get(battleNormalSetVO.levelInfoName);
        lblResumeTili.text = battleNormalSetVO.powerCast.ToString();
        ShowAwards();

        getMoreStarAnima.SetActive(showGetMoreStarAnima);
        showGetMoreStarAnima = false;

        BattleFieldDataCenter.IsExistLevelInfo(curLevelID);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateWaveStateInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateWaveStateInfo, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateWaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateWaveStateInfo);
    }

    void UpdateWaveStateInfo(params object[] objs)
    {
        // Null when the wave has no state record, which is shown as zero stars.
        waveStateData = BattleFieldDataCenter.GetWaveStateInfo(curLevelID, curWaveID);
        waveStarsCtrl.SetStar(waveStateData == null ? 0 : waveStateData.star, 0);
        remainTimes = BattleFieldDataCenter.GetWaveRemainTimes(battleNormalSetVO, -1);
        // Shown as remaining/limit, for example 2/3; at zero attempts the reset button takes the
        // place of the fight button.
        lblFightTimes.text = string.Format("{0}/{1}", remainTimes, battleNormalSetVO.rePlayTimes);
        resetBtn.SetActive(remainTimes <= 0);
        fightBtn.SetActive(remainTimes > 0);
    }

    /// <summary>
    /// The money, stamina value and exp icons first, then each distinct item of the stage's
    /// spoils in the grid.
    /// </summary>
    void ShowAwards()
    {
        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        // Each row is (kind, amount); the stamina and exp amounts scale with the role level, so
        // level 20 with powerCast 6 gives 120.
        int[,] fixedAwards = { { 1, battleNormalSetVO.money }, { 4, lv * battleNormalSetVO.powerCast }, { 3, battleNormalSetVO.exp * lv } };
        int shown = 0;
        for (int i = 0; i < fixedAwards.GetLength(0); i++)
        {
            // Zero amounts are skipped, so later rows shift left into the free slots.
            if (fixedAwards[i, 1] != 0 && shown < awardCtrlArray.Length)
            {
                awardCtrlArray[shown].gameObject.SetActive(true);
                awardCtrlArray[shown].SetInfo(0, fixedAwards[i, 0], fixedAwards[i, 1], null);
                shown++;
            }
        }
        // Hides the leftover slots, so no slot keeps an earlier icon.
        for (; shown < awardCtrlArray.Length; shown++)
        {
            awardCtrlArray[shown].gameObject.SetActive(false);
        }

        List<RewardData> rewardDataLst = new List<RewardData>();
        // spoils holds spoils IDs split on commas with empty entries dropped, so "12,,15," yields
        // 12 and 15; IDs with no template are skipped.
        foreach (string s in battleNormalSetVO.spoils.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            BattleSpoilsTemplateVO vo = StaticDataCenter.GetBattleSpoilsTemplate(int.Parse(s));
            if (vo == null)
            {
                continue;
            }
            // Each spoils entry has ten parallel type and ID slots; a type of 0 marks an empty
            // slot.
            int[] types = { vo.item1Type, vo.item2Type, vo.item3Type, vo.item4Type, vo.item5Type, vo.item6Type, vo.item7Type, vo.item8Type, vo.item9Type, vo.item10Type };
            int[] ids = { vo.item1ID, vo.item2ID, vo.item3ID, vo.item4ID, vo.item5ID, vo.item6ID, vo.item7ID, vo.item8ID, vo.item9ID, vo.item10ID };
            for (int i = 0; i < types.Length; i++)
            {
                // A kind and ID pair already listed from any spoils entry is not added again, so
                // each item shows once.
                if (types[i] != 0 && !rewardDataLst.Exists(r => r.rewardKind == types[i] && r.rewardId == ids[i]))
                {
                    RewardData rewardData = new RewardData();
                    rewardData.rewardKind = types[i];
                    rewardData.rewardId = ids[i];
                    rewardDataLst.Add(rewardData);
                }
            }
        }
        awardGrid.ShowAwards(rewardDataLst);
    }

    public void OnBtnFightClicked()
    {
        // Stamina is checked before attempts, so a player short of both is sent to the purchase
        // panel.
        if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }
        if (remainTimes <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
            return;
        }
        // Looked up with must false, so a wave without a PvP check returns null without logging.
        BattlePvPCheckTemplateVO pvpCheckVO = BattlePvPCheckTemplateVODataCenter.GetTemplateVO(curWaveID, false);
        // A missing state record counts as the check not yet passed; the check's ID is stored
        // before the request is sent.
        if (pvpCheckVO != null && (waveStateData == null || waveStateData.isPvp != 1))
        {
            isGoingToPvpInPve = true;
            BattleFieldDataCenter.CurPVPCheckWaveID = pvpCheckVO.ID;
            WarCGMessage.CG_Pvp_CheckInfo(pvpCheckVO.ID);
            return;
        }
        WarCGMessage.CG_War_Start(0, curWaveID, 1, true);
    }

    public void OnBtnSaoDangClicked()
    {
        SaoDang(1);
    }

    public void OnBtnSaoDangManyTimesClicked()
    {
        // With 3 attempts left this gives 3 runs; with 0 it gives 0, which SaoDang turns into the
        // attempts message.
        SaoDang(Mathf.Min(SAODANG_MANY_TIMES, remainTimes));
    }

    /// <summary>
    /// Replay needs the function open, a three-star clear, the stamina for every run and attempts
    /// left; the first failure shows its message.
    /// </summary>
    void SaoDang(int times)
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.SweepInstance))
        {
            NewFunctionTemplateVO newFunctionVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.SweepInstance, true);
            MUtils.ShowNotice(StormLocalization.Get(newFunctionVO.clickTips), null, null);
            return;
        }
        if (waveStateData == null || waveStateData.star == 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            return;
        }
        if (waveStateData.star < 3)
        {
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            return;
        }
        // Stamina must cover every run: powerCast 6 with 5 runs needs 30.
        if (battleNormalSetVO.powerCast * times > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }
        // This comes after the stamina check; with 0 runs the stamina needed is 0, so a zero count
        // usually reaches this message.
        if (times <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
            return;
        }
        WarCGMessage.CG_War_Sweeps(1, curWaveID, times, true);
        // Sets FbSaoDangResultpanel's static flag once the replay request has been sent.
        FbSaoDangResultpanel.isOpened = true;
    }

    public void OnResetBtnClicked()
    {
        // Passes the level, the wave and 1 to the reset panel.
        UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", curLevelID, curWaveID, 1);
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel", new object[0]);
    }
}
