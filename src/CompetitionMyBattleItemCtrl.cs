/*
 * Draws one card of the player's own battle schedule. SetInfo stores the ContestBattleInfo and
 * sets the round title. It picks a tip and countdown from whether the battle has a winner and
 * whether this is the item at data index 0, puts the local player in the left slot, and shows the
 * replay button and reward box for a finished battle with a report id. ShowBattlingInfo turns the
 * global competition status into tip text and a countdown, and restarts the countdown when the
 * item's stage and round are the current ones; the button handlers send requests built from the
 * stored data.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace

public class CompetitionMyBattleItemCtrl : UISuperGridItemCtrl
{

    /// <summary>
    /// Two slots: index 0 holds the local player's side, index 1 the other role or an empty slot.
    /// </summary>
    public CompetitionRoleInfoCtrl[] compettionRoles;

    public UICountDownTimer countDownCtrl;

    public UILabel roundNumLabel;

    public UILabel battleTips;

    public GameObject recordbtn;

    public GameObject rewardBox;

    public GameObject outMark;
    public GameObject vsMark;
    public GameObject battling;

    /// <summary>
    /// Set by SetInfo and read by every other method, so SetInfo must run before the buttons or the
    /// reward check.
    /// </summary>
    private ContestBattleInfo _mdata;

    /// <summary>
    /// Only the item at data index 0 counts as the current battle.
    /// </summary>
    private bool CheckIfBattling()
    {
        if (nDataIndex == 0)
            return true;
        return false;
    }

    public void SetInfo(ContestBattleInfo data)
    {
        _mdata = data;
        string stateDes = CompetitionDataCenter.GetFightStateDes(_mdata.stage, _mdata.round);
        roundNumLabel.text = stateDes;
        // Reset first so a reused item does not keep marks from its previous data.
        outMark.SetActive(false);
        battling.SetActive(false);
        countDownCtrl.gameObject.SetActive(false);
        // A winuid above 0 means the battle is decided; otherwise the item shows live status.
        if (_mdata.winuid > 0)
        {
            if(CheckIfBattling())
            {
                //显示自己的状态。
                TDDebug.LogCompetition(string.Format("当前正在进行的轮数 {0}战斗{1}轮{2}状态",
                        _mdata.stage,
                        _mdata.round, CompetitionDataCenter.Status.ToString()), DebugLevel.Info);
                ShowBattlingInfo();

                // isout comes from the player's overall info, not from this battle. Stages 1 and 2
                // get their own loss tip, and other stages keep the text ShowBattlingInfo set. The
                // countdown is hidden even if ShowBattlingInfo just started it.
                if (CompetitionDataCenter.myCurBattleInfo.isout == 1)
                {
                    outMark.SetActive(true);
                    if (_mdata.stage == 1)
                    {
                        battleTips.text = StormLocalization.Get("Competition_Audition_Lose");
                    }
                    else if (_mdata.stage == 2)
                    {
                        battleTips.text = StormLocalization.Get("Competition_knockout_Lose");
                    }

                    countDownCtrl.gameObject.SetActive(false);
                }

            }
            else
            {
                // Stage 1 round 8 shows the advance tip only while isout is 0; otherwise the label
                // text is left as it was. Round 3 and all other battles get the battle-over tip.
                if (_mdata.stage == 1 && _mdata.round == 8)
                {
                    if (CompetitionDataCenter.myCurBattleInfo.isout == 0)
                    {
                        battleTips.text = StormLocalization.Get("Competition_Audition_Advance");
                    }

                }
                else if (_mdata.stage == 1 && _mdata.round == 3)
                {
                    battleTips.text = StormLocalization.Get("Competition_battleOVer");
                }

                else
                {
                    battleTips.text = StormLocalization.Get("Competition_battleOVer");
                }
            }
   
        }
        else
        {
            ShowBattlingInfo();
            TDDebug.LogCompetition(string.Format("当前正在进行的轮数 {0}战斗{1}轮{2}状态",
                                                        _mdata.stage,
                                                        _mdata.round, CompetitionDataCenter.Status.ToString()), DebugLevel.Info);
 
            
            
        }

        // With two roles the local player, matched by roleKey, always goes to slot 0. With one
        // role, slot 1 is cleared with null and winner 0. The list needs at least one role.
        if (_mdata.contestRoleList.Count > 1)
        {
            //根据id 确定左边右边显示。
            if (_mdata.contestRoleList[0].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                compettionRoles[0].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
                compettionRoles[1].SetContent(_mdata.contestRoleList[1], _mdata.winuid);

            }
            else
            {
                compettionRoles[0].SetContent(_mdata.contestRoleList[1], _mdata.winuid);
                compettionRoles[1].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
             }
        }
        else{
            compettionRoles[0].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
            compettionRoles[1].SetContent(null, 0);
     
        }
        // The replay button and reward box need both a winner and a battle report id; the box
        // shows only while the reward is unclaimed.
        if (_mdata.winuid != 0 && _mdata.battleinfoid != 0)
        {
            battling.SetActive(false);
            recordbtn.SetActive(true);
            rewardBox.SetActive(!CheckIfGetAward());
        }
        else
        {        
            rewardBox.SetActive(false);
            recordbtn.SetActive(false);
        }

        // The VS mark shows only while there is no winner.
        vsMark.SetActive(_mdata.winuid==0);
    }

    private void ShowBattlingInfo()
    {
        // Statuses not listed here leave the tip text as it is. Start-battle statuses show the
        // round from RoundNum and make the countdown visible without starting it; the waiting
        // statuses start it from GetCountDownTime, with TimeOver as the message sent to this
        // object.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            battleTips.text = StormLocalization.Get("Competition_battleIsReadyTOBegin");
        }
        //海选进行中
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE)
        {
            battling.SetActive(true);
            countDownCtrl.gameObject.SetActive(true);
            battleTips.text = string.Format(StormLocalization.Get("Competition_STATUS_AUDITION_START_BATTLE_RoundX"),
                                                    CompetitionDataCenter.RoundNum);
        }
        //海选倒计时
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_AUDITION_END_BATTLE");
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }
        //海选赛先休息,等待进入淘汰赛
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ALLBATTLE_END)
        {
            battleTips.text = StormLocalization.Get("Competition_CONTEST_STATUS_AUDITION_ALLBATTLE_END");
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }
        //淘汰赛
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
        {
            battling.SetActive(true);
            countDownCtrl.gameObject.SetActive(true);
            battleTips.text = string.Format(StormLocalization.Get("Competition_STATUS_ELIMINATE_START_BATTLE_RoundX"),
                                                     CompetitionDataCenter.RoundNum);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_ELIMINATE_END_BATTLE");
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_CONTEST_STATUS_ELIMINATE_END");
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_FREE");
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_BETTING_BUFF");
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }

        // When the item's stage and round match the current contest status, the countdown is
        // started again whatever the status.
        if (CompetitionDataCenter.contestStatus.stage == _mdata.stage && CompetitionDataCenter.contestStatus.round == _mdata.round)
        {
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
        }
    }

    

    /// <summary>
    /// Uses the same slot rule as SetInfo: if the first role is not the local player, the second is
    /// taken as theirs. A givereward of 1 means claimed, and a single role is read directly.
    /// </summary>
    public bool CheckIfGetAward()
    {
        if (_mdata.contestRoleList.Count > 1)
        {
            if (_mdata.contestRoleList[0].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                return _mdata.contestRoleList[0].givereward == 1;
            }
            else
            {
                return _mdata.contestRoleList[1].givereward == 1;
            }
        }
        else
        {
            return _mdata.contestRoleList[0].givereward == 1;
        }
    }

    void TimeOver()
    {
      
    }

    public void CompetitcionCheckBattleResult()
    {
        // Asks the server for fresh contest status.
        ContestCGMessage.CG_Get_ContestStatus(true);
    }
 
    public void OnBattleRecordBtnClick()
    {
        // The flag is set before the report for battleinfoid is requested.
        CompetitionDataCenter.isInPvpRecordShow = true;
        PvpCGMessage.CG_PVP_Battle_Report(_mdata.battleinfoid, true);
    }

    public void OnGetAwardBtnClick()
    {
        // The reward is requested by this card's stage and round.
        ContestCGMessage.CG_Get_ContestReward(_mdata.stage, _mdata.round, true);
    }
}
