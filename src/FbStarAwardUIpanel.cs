/*
 * Shows the rewards behind one star chest and a single action button. The button either claims the
 * reward or, for the third chest of a normal level above a fixed id, starts a challenge battle.
 * _OnOpen reads the open arguments, SetInfo fills the state, tip text and reward grid, and a level
 * info subscription calls UpdateAward to recompute the state from claimed gifts and current star
 * totals. The data source depends on the elite and nightmare flags on UIFbLevelPanel, read at each
 * call, and the button handler sends the claim or battle request and then closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class FbStarAwardUIpanel : UIPanelCtrlBase 
{
    /// <summary>
    /// Normal levels with an id above this have their third chest turned into a challenge.
    /// </summary>
    const int MAX_SPECIAL_NORMAL_LEVEL_ID = 101;

    public UIButton3 button;
    public UILabel buttonText;    
    public UILabel tipText;
    public AwardGridCtrl awardGrid;

    BattleLevelInfoVO levelInfo;
    BattleChapterTemplateVO chapterTempVO;
    int curRequireNum;
    int curLevelID;
    EmAwardLevel awardLevel;
    EmAwardState awardState;

    bool isNormalWave;

    /// <summary>
    /// 现阶段宝箱ID 1 代表第一个宝箱 2 代表第二个宝箱 3 代表第三个宝箱
    /// </summary>
    int boxId;

    /// <summary>
    /// The button is enabled only in CAN_GET. Challenge chests use challenge and finished labels
    /// instead of the claim labels, and any other state leaves the button and text unchanged.
    /// </summary>
    public EmAwardState AwardState
    {
        get { return awardState; }
        set
        {
            // 特殊处理的情况
            bool isChallenge = IsChallenge(boxId);

            awardState = value;
            switch (awardState)
            {
                case EmAwardState.CAN_NOT_GET:
                    {
                        button.isEnabled = false;
                        string notGetStr = isChallenge ? "FBStarBox_Challenge" : "FB_Award_NotReach";
                        buttonText.text = StormLocalization.Get(notGetStr);
                    }
                    break;
                case EmAwardState.CAN_GET:
                    {
                        button.isEnabled = true;
                        string canGetStr = isChallenge ? "FBStarBox_Challenge" : "FB_Award_CanGet";
                        buttonText.text = StormLocalization.Get(canGetStr);
                    }
                    break;
                case EmAwardState.ALREADY_GET:
                    {
                        button.isEnabled = false;
                        string alreadyGetStr = isChallenge ? "FBStarBox_Finished" : "FB_Award_AlreadyGet";
                        buttonText.text = StormLocalization.Get(alreadyGetStr);
                    }
                        break;
            }
        }
    }

    /// <summary>
    /// 判断是否为特殊关卡的奖品宝箱
    /// </summary>
    /// <returns></returns>
    private bool IsChallenge(int boxID)
    {
        // Example: a normal wave at level 102 with box 3 is a challenge; level 101, or box 2, is
        // not.
        return isNormalWave && curLevelID > MAX_SPECIAL_NORMAL_LEVEL_ID && boxId == 3;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Arguments 4 and 5 are optional. Missing ones default to box 1 and not normal, which
        // never counts as a challenge.
        if (obj.Length > 4)
        {
            boxId = (int)obj[4];
        }
        else
        {
            boxId = 1;
        }

        if (obj.Length > 5)
        {
            isNormalWave = (bool)obj[5];
        }
        else
        {
            isNormalWave = false;
        }
        SetInfo((int)obj[0], (int)obj[1], (EmAwardLevel)obj[2], (EmAwardState)obj[3]);
        // Subscribed after SetInfo so the stored ids are ready when UpdateAward reads them.
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward);
        }
    }

    void UpdateAward(params object[] objs)
    {        
        // Claimed gift info and star totals come from elite, nightmare or normal records, chosen
        // by the level panel's static flags.
        if(UIFbLevelPanel.isElite)
        {   EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetEliteWaveGiftInfo(curLevelID);
            UpdateButtonState(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList, BattleFieldDataCenter.GetEliteStarTotalNumberByChapterID(curLevelID));
        }
        else if(UIFbLevelPanel.isNightmare)
        {
            EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetNightmareWaveGiftInfo(curLevelID);
            UpdateButtonState(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList, BattleFieldDataCenter.GetNightmareStarTotalNumberByChapterID(curLevelID));
        }
        else
        {
            // Normal mode indexes the level info list directly by level id.
            GC_War_Info_Msg levelInfo = BattleFieldDataCenter.battleFieldLevelInfoList[curLevelID];
            UpdateButtonState(levelInfo.GiftInfoList, BattleFieldDataCenter.GetNormalStarTotalNumberByLevelID(curLevelID));
        }
    }

    private void UpdateButtonState(List<GiftInfo> GiftInfoList, int totalStarNum)
    {        
        bool isExsit = false;
        if(GiftInfoList != null)
        {
            foreach (GiftInfo giftInfo in GiftInfoList)
            {
                // A gift counts as claimed when its id equals the award level as an int.
                if (giftInfo.giftId == (int)awardLevel)
                {
                    isExsit = true;
                }
            }
        }

        if (isExsit)
        {
            AwardState = EmAwardState.ALREADY_GET;
        }
        else
        {
            if (totalStarNum >= this.curRequireNum)
            {
                AwardState = EmAwardState.CAN_GET;
            }
            else
            {
                AwardState = EmAwardState.CAN_NOT_GET;
            }
        }

        // Calls SetInfo again with the stored values, so the tip and reward grid are rebuilt along
        // with the new state.
        SetInfo(this.curRequireNum, this.curLevelID, this.awardLevel, AwardState);
    }

    public void SetInfo(int requireNum, int levelID, EmAwardLevel level, EmAwardState state)
    {
        curRequireNum = requireNum;
        curLevelID = levelID;
        awardLevel = level;
        AwardState = state;

        // 特殊处理的情况
        bool isChallenge = IsChallenge(boxId);
        if (isChallenge)
        {
            // For a challenge chest in the enum's zero state, the tip shows in red the stars still
            // needed, e.g. 30 required with 24 earned shows 6.
            if (state == 0)
            {
                int totalStarNum = BattleFieldDataCenter.GetNormalStarTotalNumberByLevelID(levelID);
                tipText.text = string.Format(StormLocalization.Get("FBStarBox_NotOpenTip"), curRequireNum - totalStarNum);
                tipText.color = Color.red;
            }
            else if (state == EmAwardState.CAN_GET)     //可以领
            {
                tipText.text = StormLocalization.Get("FBStarBox_CanChallengeTip");
                tipText.color = Color.green;
            }
            else
            {
                tipText.text = string.Empty;
            }
        }
        else
        {
            tipText.text = string.Empty;
        }

        // Elite and nightmare modes use chapter templates and normal mode uses level templates;
        // each call refreshes only one of the two fields.
        if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
        {
            chapterTempVO = BattleFieldDataCenter.GetBattleChapterTemplateVO( levelID, UIFbLevelPanel.isElite);
        }
        else
        {
            levelInfo = StaticDataCenter.GetBattleLevelInfoTemplate(levelID);
        }

        if (!UIFbLevelPanel.isElite && levelInfo != null
            || !UIFbLevelPanel.isNightmare && levelInfo != null
            || (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare) && chapterTempVO != null)
        {
            string awardsvo = null;
            switch ((StarAwardLevel)level)
            {
                case StarAwardLevel.Level1:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        awardsvo = chapterTempVO.starGift1;
                    }
                    else
                    {
                        awardsvo = levelInfo.starGift1;
                    }
                    break;
                case StarAwardLevel.Level2:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        awardsvo = chapterTempVO.starGift2;
                    }
                    else
                    {
                        awardsvo = levelInfo.starGift2;
                    }
                    break;
                case StarAwardLevel.Level3:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        awardsvo = chapterTempVO.starGift3;
                    }
                    else
                    {
                        awardsvo = levelInfo.starGift3;
                    }
                    break;                
            }

            // Rewards are separated by '|' and each one is "kind,id,count", so "1,0,500|2,1001,3"
            // gives two rewards. Each entry needs three integer fields, or parsing throws.
            string[] awardsArr = awardsvo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            List<RewardData> rewardLst = new List<RewardData>();
            for (int i = 0; i < awardsArr.Length; i++)
            {
                string[] awardArr = awardsArr[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                RewardData reward = new RewardData();
                reward.rewardKind = int.Parse(awardArr[0]);
                reward.rewardId = int.Parse(awardArr[1]);
                reward.rewardCount = int.Parse(awardArr[2]);

                rewardLst.Add(reward);
            }
            awardGrid.ShowAwards(rewardLst);
        }
    }

    public void OnBtnGetStarAwardClicked()
    {
        // 特殊处理的情况
        if (IsChallenge(boxId))
        {
            // The challenge wave id is level times 100, plus 71, plus the box number minus 1, so
            // level 102 with box 3 gives 10273.
            WarCGMessage.CG_War_Start(0, curLevelID * 100 + 71 + boxId - 1, 1, true);
        }
        else
        {
            // Triggers the chest open effect before the claim request is sent.
            UIFbLevelPanel.instance.PlayAwardBoxOpenEffect();

            // Claim ids come from the template loaded in SetInfo: the chapter template for elite
            // and nightmare, the level template for normal.
            if (UIFbLevelPanel.isElite)
            {
                WarCGMessage.CG_EliteWar_getReward(chapterTempVO.levelID, (int)awardLevel, true);
            }
            else if (UIFbLevelPanel.isNightmare)
            {
                WarCGMessage.CG_HardWave_getReward(chapterTempVO.levelID, (int)awardLevel, true);
            }
            else
            {
                WarCGMessage.CG_War_getReward(levelInfo.levelID, (int)awardLevel, true);
            }
        }

        // The panel closes after either action.
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
