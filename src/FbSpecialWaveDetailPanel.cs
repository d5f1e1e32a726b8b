/*
 * Shows the detail view of an elite or nightmare wave: its name, energy cost, star rating,
 * remaining attempts, rewards, and buttons to fight, sweep once, sweep several times or reset.
 * _OnOpen loads the static wave template through SetInfo, which builds the reward displays, then
 * subscribes to level info, energy and player info updates. UpdatewaveStateInfo and ShowJingLi
 * re-read the wave's progress record into waveStateData and recompute the remaining and affordable
 * sweep counts. The click handlers read waveStateData, battleNormalSetVO and saoDangTimes and
 * check unlocks, stars, energy and attempts before sending a battle or sweep request, and _OnClose
 * removes the same three callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class FbSpecialWaveDetailPanel : UIPanelCtrlBase 
{
    public GameObject btnSaoDangTimes;
    public GameObject btnSaoDangManyTimes;
    public UILabel lblBtnSaoDangTimes;
    
    public UILabel lblName;
    
    public UILabel lblResumeTili;
    
    public GameObject resetBtn;
    public UILabel lblJYAlreadyFightTimes;

    public AwardGridCtrl awardGrid;
    public UIScrollView awardScrollView;

    public GameObject jyChallengeBtn;

    public HeroStarQualityCtrl waveStarsCtrl;

    /// <summary>
    /// Three fixed slots for the money, level-scaled and experience rewards; ShowAwardCtrlArray
    /// indexes all three, so the array needs three assigned entries.
    /// </summary>
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

    WaveInfo waveStateData; //该关的通关状态数据
    BattleLevelInfoVO battleLevelInfoVO;
    BattleNormalSetVO battleNormalSetVO;
    List<BattleSpoilsTemplateVO> battleSpoilsDataList;//战斗奖励模板

    /// <summary>
    /// Level and wave ids from the open arguments, passed on unchanged to the reset panel.
    /// </summary>
    int curlevelID = 0;
    int curwaveID = 0;

    /// <summary>
    /// Count used by the multi-sweep button; ShowJingLi recomputes it on every energy or progress
    /// update.
    /// </summary>
    int saoDangTimes = 0;

    /// <summary>
    /// Static, so it is shared by every instance; SetInfo clears it when the panel opens with the
    /// pvp flag set.
    /// </summary>
    public static bool isGoingToPvpInPve = false;

    //界面被界面管理器打开时触发
    protected override void _OnOpen(params object[] obj)
    {
        // SetInfo runs before the subscriptions so battleNormalSetVO is in place before any
        // callback reads it.
        SetInfo((bool)obj[0], (int)obj[1], (int)obj[2]);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi, true);
        // Player info changes redraw the progress section through the same handler as level info.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdatewaveStateInfo, true);
    }

    protected override void _OnClose()
    {
        // Each removal mirrors one subscription in _OnOpen, with the same data type and handler.
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdatewaveStateInfo);
    }

    public void SetWaveStar(int stars, int grade = 1)
    {
        // Does nothing when no star control is assigned.
        if(waveStarsCtrl != null)
        {
            waveStarsCtrl.SetStar(stars, 0);
        }
    }

    /// <summary>
    /// The multi-sweep count is the smaller of the attempts left and the runs that current energy
    /// can pay for.
    /// </summary>
    public void ShowJingLi(params object[] paras)
    {
        // Reset first, so a missing template or progress record shows 0 on the button.
        saoDangTimes = 0;
        if(battleNormalSetVO == null)
        {
            return;
        }
        // Only elite and nightmare waves refresh waveStateData here; for other kinds the previous
        // record stays.
        if (EnumCollection.IsElite(battleNormalSetVO))
        {
            waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
        }
        else if (EnumCollection.IsNightmare(battleNormalSetVO))
        {
            waveStateData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleNormalSetVO.waveID);
        }

        if (waveStateData != null)
        {
            saoDangTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
            // Integer division: with a limit of 10 and 3 used, 7 remain; 50 energy at a cost of 6
            // affords 8, so the count stays 7, while 30 energy affords 5 and lowers it to 5.
            int canSaoDangTimes = RoleDataCenter.strengthEnergyInfo.physical / (int)battleNormalSetVO.powerCast;
            if(saoDangTimes > canSaoDangTimes)
            {
                saoDangTimes = canSaoDangTimes;
            }
        }
        lblBtnSaoDangTimes.text = string.Format("扫荡{0}次", saoDangTimes.ToString());
    }

    /// <summary>
    /// Redraws stars, attempts and button visibility from the wave's progress record, then
    /// recomputes the sweep count.
    /// </summary>
    void UpdatewaveStateInfo(params object[] objs)
    {
        // Anything that is not elite is looked up in the nightmare records.
        bool isElite = EnumCollection.IsElite(battleNormalSetVO);
        if (isElite)
        {
            waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
        }
        else
        {
            waveStateData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleNormalSetVO.waveID);
        }
        
        // A wave with no progress record shows zero stars and 0/0 attempts.
        SetWaveStar(waveStateData == null ? 0 : waveStateData.star, 1);

        int surplusTimes = 0;
        int totalTimes = 0;
        if(waveStateData != null)
        {
            // Remaining attempts are the configured limit minus those used, e.g. 10 - 4 shows
            // 6/10.
            surplusTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
            totalTimes = battleNormalSetVO.rePlayTimes;
        }
                
        lblJYAlreadyFightTimes.text = string.Format("{0}/{1}", surplusTimes, totalTimes);

        // Reset appears only when no attempts remain, and the fight and sweep buttons only while
        // some do, so the two groups never show together.
        resetBtn.gameObject.SetActive(surplusTimes <= 0);
        
        jyChallengeBtn.gameObject.SetActive(surplusTimes > 0);
        btnSaoDangTimes.gameObject.SetActive(surplusTimes > 0);
        btnSaoDangManyTimes.gameObject.SetActive(surplusTimes > 0);
        // Called without arguments, so ShowJingLi works from the state just stored.
        ShowJingLi();
    }

    void SetInfo(bool ispvp,int levelID,int waveID)
    {
        // The static pvp flag is cleared only when ispvp is true; otherwise it keeps its value.
        if (ispvp)
        {
            isGoingToPvpInPve = false;
        }
        curlevelID = levelID;
        curwaveID = waveID;
        // Loads the wave's static template and builds all the displays from it.
        SetBattleNormalSetInfo(StaticDataCenter.GetBattleNormalTemplate(waveID));
    }

    /// <summary>
    /// Builds the name, cost label, fixed reward slots and spoils grid from a wave template; the
    /// spoils list is reused across calls and cleared first.
    /// </summary>
    void SetBattleNormalSetInfo(BattleNormalSetVO battleNormalSet)
    {
        battleNormalSetVO = battleNormalSet;
        if (battleSpoilsDataList == null)
        {
            battleSpoilsDataList = new List<BattleSpoilsTemplateVO>();
        }
        battleSpoilsDataList.Clear();
        // The spoils field is a comma-separated list of template ids. Empty entries are dropped,
        // each remaining entry must parse as an integer, and ids with no template are skipped.
        string[] strSpoilArray = battleNormalSetVO.spoils.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
        if (strSpoilArray != null || strSpoilArray.Length > 0)
        {
            foreach(var s in strSpoilArray)
            {
                int spoilID = int.Parse(s);
                var battleSpoilsTemplateVO =StaticDataCenter.GetBattleSpoilsTemplate(spoilID);
                if(battleSpoilsTemplateVO != null)
                {
                    battleSpoilsDataList.Add(battleSpoilsTemplateVO);
                }
            }
        }

        // The level id is the wave id divided by 100, so wave 1203 belongs to level 12.
        battleLevelInfoVO = StaticDataCenter.GetBattleLevelInfoTemplate(battleNormalSetVO.waveID / 100);
        // The name is the localized level name, a dot, then the localized wave name.
        lblName.text = StormLocalization.Get(battleLevelInfoVO.levelInfoName) + "." + StormLocalization.Get(battleNormalSet.levelInfoName);

        ShowAwardCtrlArray(battleNormalSet);

        lblResumeTili.text = battleNormalSet.powerCast.ToString();

        List<RewardData> rewardDataLst = new List<RewardData>();
        if (battleSpoilsDataList == null)
        {
            return;
        }
        // Only nightmare waves show item counts; other wave kinds list their items with a count of
        // 0.
        bool isConsSpecialRange = EnumCollection.IsNightmare(battleNormalSetVO);
        // Each template has ten item slots, and a slot with type 0 is empty. An item whose type
        // and id are already listed is skipped, so the first occurrence and its count win across
        // all templates.
        foreach(BattleSpoilsTemplateVO battleSpoilsTemplateVO in battleSpoilsDataList)
        {
            //道具1
            if (battleSpoilsTemplateVO.item1Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item1Type, battleSpoilsTemplateVO.item1ID))
            {
                RewardData rewardData1 = new RewardData();
                rewardData1.rewardKind = battleSpoilsTemplateVO.item1Type;
                rewardData1.rewardId = battleSpoilsTemplateVO.item1ID;
                rewardData1.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item1Count : 0;
                rewardDataLst.Add(rewardData1);
            }
            //道具2
            if (battleSpoilsTemplateVO.item2Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item2Type, battleSpoilsTemplateVO.item2ID))
            {
                RewardData rewardData2 = new RewardData();
                rewardData2.rewardKind = battleSpoilsTemplateVO.item2Type;
                rewardData2.rewardId = battleSpoilsTemplateVO.item2ID;
                rewardData2.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item2Count : 0;
                rewardDataLst.Add(rewardData2);
            }
            //道具3
            if (battleSpoilsTemplateVO.item3Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item3Type, battleSpoilsTemplateVO.item3ID))
            {
                RewardData rewardData3 = new RewardData();
                rewardData3.rewardKind = battleSpoilsTemplateVO.item3Type;
                rewardData3.rewardId = battleSpoilsTemplateVO.item3ID;
                rewardData3.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item3Count : 0;
                rewardDataLst.Add(rewardData3);
            }
            //道具4
            if (battleSpoilsTemplateVO.item4Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item4Type, battleSpoilsTemplateVO.item4ID))
            {
                RewardData rewardData4 = new RewardData();
                rewardData4.rewardKind = battleSpoilsTemplateVO.item4Type;
                rewardData4.rewardId = battleSpoilsTemplateVO.item4ID;
                rewardData4.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item4Count : 0;
                rewardDataLst.Add(rewardData4);
            }
            //道具5
            if (battleSpoilsTemplateVO.item5Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item5Type, battleSpoilsTemplateVO.item5ID))
            {
                RewardData rewardData5 = new RewardData();
                rewardData5.rewardKind = battleSpoilsTemplateVO.item5Type;
                rewardData5.rewardId = battleSpoilsTemplateVO.item5ID;
                rewardData5.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item5Count : 0;
                rewardDataLst.Add(rewardData5);
            }
            //道具6
            if (battleSpoilsTemplateVO.item6Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item6Type, battleSpoilsTemplateVO.item6ID))
            {
                RewardData rewardData6 = new RewardData();
                rewardData6.rewardKind = battleSpoilsTemplateVO.item6Type;
                rewardData6.rewardId = battleSpoilsTemplateVO.item6ID;
                rewardData6.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item6Count : 0;
                rewardDataLst.Add(rewardData6);
            }
            //道具7
            if (battleSpoilsTemplateVO.item7Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item7Type, battleSpoilsTemplateVO.item7ID))
            {
                RewardData rewardData7 = new RewardData();
                rewardData7.rewardKind = battleSpoilsTemplateVO.item7Type;
                rewardData7.rewardId = battleSpoilsTemplateVO.item7ID;
                rewardData7.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item7Count : 0;
                rewardDataLst.Add(rewardData7);
            }
            //道具8
            if (battleSpoilsTemplateVO.item8Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item8Type, battleSpoilsTemplateVO.item8ID))
            {
                RewardData rewardData8 = new RewardData();
                rewardData8.rewardKind = battleSpoilsTemplateVO.item8Type;
                rewardData8.rewardId = battleSpoilsTemplateVO.item8ID;
                rewardData8.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item8Count : 0;
                rewardDataLst.Add(rewardData8);
            }
            //道具9
            if (battleSpoilsTemplateVO.item9Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item9Type, battleSpoilsTemplateVO.item9ID))
            {
                RewardData rewardData9 = new RewardData();
                rewardData9.rewardKind = battleSpoilsTemplateVO.item9Type;
                rewardData9.rewardId = battleSpoilsTemplateVO.item9ID;
                rewardData9.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item9Count : 0;
                rewardDataLst.Add(rewardData9);
            }
            //道具10
            if (battleSpoilsTemplateVO.item10Type != 0 && !IsItemExist(rewardDataLst, battleSpoilsTemplateVO.item10Type, battleSpoilsTemplateVO.item10ID))
            {
                RewardData rewardData10 = new RewardData();
                rewardData10.rewardKind = battleSpoilsTemplateVO.item10Type;
                rewardData10.rewardId = battleSpoilsTemplateVO.item10ID;
                rewardData10.rewardCount = isConsSpecialRange ? battleSpoilsTemplateVO.item10Count : 0;
                rewardDataLst.Add(rewardData10);
            }
        }

        // The scroll view is reset after filling so the grid starts at its first entry.
        awardGrid.ShowAwards(rewardDataLst);
        awardScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills the three fixed slots, in order, with whichever of money, the level-scaled value and
    /// experience are non-zero, then hides the slots left unused.
    /// </summary>
    public void ShowAwardCtrlArray(BattleNormalSetVO battleNormalSet)
    {
        bool[] isShow = new bool[] { false, false, false };
        List<RewardData> rewardDataLst = new List<RewardData>();

        RewardData rewardData = null;
        if (battleNormalSet.money != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = 1;
            rewardData.rewardCount = battleNormalSet.money;
            rewardDataLst.Add(rewardData);
        }
        // The value is role level times energy cost, e.g. level 20 with cost 6 gives 120; it is
        // skipped when either factor is zero.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = 4;
            rewardData.rewardCount = RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast;
            rewardDataLst.Add(rewardData);
        }
        if (battleNormalSet.exp != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = 3;
            // Experience is scaled by role level, e.g. 15 exp at level 20 shows 300.
            rewardData.rewardCount = battleNormalSet.exp * RoleDataCenter.roleInfoData.roleInfoBean.lv;
            rewardDataLst.Add(rewardData);
        }

        // Zero rewards are skipped, so a later reward moves into an earlier slot; with no money,
        // the level-scaled reward sits in slot 0.
        for (int i = 0; i < rewardDataLst.Count && i < awardCtrlArray.Length; ++i)
        {
            rewardData = rewardDataLst[i];
            awardCtrlArray[i].gameObject.SetActive(true);
            awardCtrlArray[i].SetInfo(rewardData.rewardId, rewardData.rewardKind, rewardData.rewardCount, null);
            isShow[i] = true;
        }

        // This second pass hides every slot not filled above, including one left visible by an
        // earlier call.
        for (int i = 0; i < isShow.Length; ++i)
        {
            awardCtrlArray[i].gameObject.SetActive(isShow[i]);
        }
    }

    /// <summary>
    /// Linear search matching kind and id together; a null list counts as not containing the item.
    /// </summary>
    public bool IsItemExist(List<RewardData> rewardLst, int itemType, int itemID)
    {
        if (rewardLst == null)
        {
            return false;
        }
        foreach (RewardData reward in rewardLst)
        {
            if (reward.rewardKind == itemType && reward.rewardId == itemID)
            {
                return true;
            }
        }
        return false;
    }

    public void OnBtnSaoDangClicked()
    {
        // A single sweep ignores the computed count and skips the vip check.
        SaoDange(1, false);
    }

    public void OnBtnSaoDang5TimesClicked()
    {
        // Uses the count ShowJingLi last computed, which can be 0.
        SaoDange(saoDangTimes, true);
    }

    /// <summary>
    /// Checks run in a fixed order, and the first failure shows its message and stops. The order is
    /// function unlock, vip permission for multi sweeps, loaded data, stars, energy, then remaining
    /// attempts.
    /// </summary>
    void SaoDange(int times, bool isManyTimes)
    {
        if(!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.SweepInstance))
        {
            NewFunctionTemplateVO newFunctionVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.SweepInstance, true);
            MUtils.ShowNotice(StormLocalization.Get(newFunctionVO.clickTips), (UILogPanel.handlefunc)null, (UILogPanel.handlefunc)null);
            return;
        }

        if (isManyTimes)
        {
            VipPrivilegeTemplateVO vipVO = RoleDataCenter.GetVipPrivilegeTemplateVo();
            // Multi sweeps need vip5Sao equal to 1 in the player's vip privilege template.
            if (vipVO.vip5Sao != 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("FB_SD5_OPEN"), true, "ffffff");
                return;
            }
        }

        if (waveStateData == null)
            return;

        if (battleNormalSetVO == null)
            return;

        if (waveStateData.star == 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            return;
        }

        if(waveStateData.star < 3)
        {            
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            return;
        }

        // Math.Max makes a count of 0 still require one run's energy. Too little energy opens the
        // energy purchase panel instead of showing a message.
        if (battleNormalSetVO.powerCast * Math.Max(times, 1) > RoleDataCenter.strengthEnergyInfo.physical)
        {            
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }

        // Stays false for waves that are neither elite nor nightmare, so those always get the
        // not-enough message.
        bool isCfgFightTimesEnough = false;
        if (EnumCollection.IsElite(battleNormalSetVO))
        {
            isCfgFightTimesEnough = battleNormalSetVO.rePlayTimes > waveStateData.num;
        }
        else if (EnumCollection.IsNightmare(battleNormalSetVO))
        {
            // Nightmare attempts come from one pool: the constant base plus purchases minus uses,
            // e.g. 5 + 2 - 6 = 1 still allows a sweep.
            isCfgFightTimesEnough = StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes > 0;
        }

        if (!isCfgFightTimesEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
            return;
        }
        WarCGMessage.CG_War_Sweeps(1, battleNormalSetVO.waveID, times, true);
        // Set only after the sweep request is sent, on the result panel's static field.
        FbSaoDangResultpanel.isOpened = true;
    }

    /// <summary>
    /// Runs the same energy and attempt checks as a sweep but skips the unlock and star checks,
    /// then starts one battle.
    /// </summary>
    public void OnBtnFightClicked()
    {
        if (waveStateData == null)
            return;

        if (battleNormalSetVO == null)
            return;

        if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }

        bool isCfgFightTimesEnough = false;
        if(EnumCollection.IsElite(battleNormalSetVO))
        {
            isCfgFightTimesEnough = battleNormalSetVO.rePlayTimes > waveStateData.num;            
        }
        else if (EnumCollection.IsNightmare(battleNormalSetVO))
        {
            isCfgFightTimesEnough =  StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes > 0;
        }

        if (!isCfgFightTimesEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
            return;
        }
        WarCGMessage.CG_War_Start(0, battleNormalSetVO.waveID, 1, true);
    }

    public void OnJYResetBtnClicked()
    {
        // Passes the ids from the open arguments, plus 1, to the reset panel.
        UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", curlevelID, curwaveID, 1);
    }

    public void OnBuZhengBtnClicked()
    { 
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }
}
