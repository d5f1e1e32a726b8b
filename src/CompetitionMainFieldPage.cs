/*
 * Drives the competition main view from server status and the player's sign-up state. OnOpen
 * subscribes OnStatusChange to both data types. OnStatusChange redraws only when status, round
 * number or sign-up flag differ from the preStatus, preRound and preSignUp snapshot. It then lets
 * ShowCompetitionGroup choose between the sign-up view with hero models and the top-8 bracket, and
 * lets CheckBuffIconState show the chosen buff or open the buff panel. OnClose unsubscribes and
 * resets the snapshot so the next open draws again, and the button handlers open other panels and
 * call ShowCompetitionHero(0, 0, 0) as they leave the view.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace

/// <summary>
/// 大乱斗主界面
/// </summary>
public class CompetitionMainFieldPage : MonoBehaviour
{
    public GameObject signUpGroup;
    public GameObject heroModelGroup;
    public CompetionTop8Ctrl top8Ctrl;
    public UIButton3 betbutton;
    public UIButton3 lightSignUpBtn;
    public UIButton3 missSignUpBtn;
    public UIImageCtrl buffIcon;
    public GameObject selectBuff;
    public UILabel buffDesLabel;
    public GameObject mainObj;
    public GameObject buffObj;

    /// <summary>
    /// Snapshot of the last drawn state. preSignUp starts at -1 while the live flag is only ever 0
    /// or 1, so the first callback after opening never matches and always draws.
    /// </summary>
    private EmCompetitionStatus preStatus;
    private int preRound;
    private int preSignUp = -1;
    public void OnOpen()
    {
        // Both subscriptions use the same handler, so an update to either status or sign-up state
        // leads to the same comparison.
        DynamicDataCenter.RequestData(EmDataType.Competition_Status, OnStatusChange, true);
        DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnStatusChange, true);

    }
    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, OnStatusChange);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnStatusChange);
        // Drops the knockout callback that SetTop8Group may have added.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_TodayKnockout, ShowTop8Data);
        top8Ctrl.gameObject.SetActive(false);
        
        // Same values as a fresh page, so reopening forces a full redraw even if the server state
        // has not changed.
        preStatus = EmCompetitionStatus.NONE;
        preRound = 0;
        preSignUp = -1;
    }

    public void OnStatusChange(params object[] param)
    {
        // Turned into 0 or 1 so it can be compared with the -1 sentinel held in preSignUp.
        int hadSignUp = CompetitionDataCenter.HasSignUp ? 1 : 0;

        if (preStatus == CompetitionDataCenter.Status && preRound == CompetitionDataCenter.RoundNum && preSignUp == hadSignUp)//只有额外变化的时候才处理
            return;

        // The snapshot is updated before drawing, so a second notification carrying the same
        // values stops at the check above.
        preSignUp = hadSignUp;
        preStatus = CompetitionDataCenter.Status;
        preRound = CompetitionDataCenter.RoundNum;
        ShowCompetitionGroup();
        CheckBuffIconState();
    }

    private void ShowCompetitionGroup()
    {
        // With no status yet, every object keeps its current active state.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.NONE)   
            return;
  
        // These four statuses show the sign-up area and hero models; any other status except NONE
        // switches to the top-8 bracket.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP ||
            CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF ||
            CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT ||
            CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END
            )
        {


            // During sign-up the button can be pressed until the player has signed up. In the
            // other three statuses neither button can be pressed: signed-up players see the lit
            // button disabled, others see the missed-sign-up button disabled.
            if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
            {
                signUpGroup.SetActive(true);
                lightSignUpBtn.gameObject.SetActive(true);
                lightSignUpBtn.isEnabled = !CompetitionDataCenter.HasSignUp;
                missSignUpBtn.gameObject.SetActive(false);

            }
            else
            {
                if (CompetitionDataCenter.HasSignUp)
                {
                    lightSignUpBtn.gameObject.SetActive(true);
                    lightSignUpBtn.isEnabled = false;
                    missSignUpBtn.gameObject.SetActive(false);
                }
                else
                {
                    lightSignUpBtn.gameObject.SetActive(false);
                    missSignUpBtn.gameObject.SetActive(true);
                    missSignUpBtn.isEnabled = false;
                }
            }
            // Only the betting/buff status enables betting, and OnBetBtnClicked checks the status
            // again.
            betbutton.isEnabled = CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF;
            heroModelGroup.SetActive(true);
            top8Ctrl.gameObject.SetActive(false);
        }
        else
        {
            signUpGroup.SetActive(false);
            heroModelGroup.SetActive(false);
            // Clears the hero shown for this view before the bracket takes its place.
            DisplayModelManager.ShowCompetitionHero(0, 0, 0);
            top8Ctrl.gameObject.SetActive(true);
            // Shows or requests bracket data and then runs CheckBuffIconState.
            SetTop8Group();
        }       
    }

    public void OnBuffSelectedButtonClick()
    {
        mainObj.SetActive(false);
        buffObj.SetActive(true);
        buffObj.GetComponent<CompetitionBuffPanel>().OnOpen();
        DisplayModelManager.ShowCompetitionHero(0, 0, 0);//关掉主界面模型
    }

    public void CheckBuffIconState()
    {
        // Outside the betting/buff status, and for players not in the top 8, the label is cleared
        // and both the icon and the selector are hidden.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF)
        {
            if (CompetitionDataCenter.AmIInTop8())
            {
                // Uses buffDataMsg when present and falls back to mainMsg otherwise; a buffId
                // above 0 means a buff has already been chosen.
                bool isChoiceBuff = CompetitionDataCenter.buffDataMsg == null ? CompetitionDataCenter.mainMsg.buffId > 0 : CompetitionDataCenter.buffDataMsg.buffId>0;

                buffIcon.gameObject.SetActive(isChoiceBuff);
                selectBuff.gameObject.SetActive(!isChoiceBuff);

                if (isChoiceBuff)
                {
                    // The template lookup reads buffId from the same source as the check above.
                    CompetitionBuffTemplateVO buff = CompetitionBuffTemplateVODataCenter.GetTemplateVO(CompetitionDataCenter.buffDataMsg == null ? CompetitionDataCenter.mainMsg.buffId : CompetitionDataCenter.buffDataMsg.buffId, true);
                    buffIcon.SetImage(buff.buffImageID);
                    // Sign is "+" when libraryId is 1 and "-" otherwise; the number is buffId
                    // divided by 100 with two decimals, so buffId 250 prints 2.50.
                    buffDesLabel.text = string.Format(StormLocalization.Get(CompetitionBuffPanel.buffContentLocalLiztion), buff.libraryId == 1 ? "+" : "-", (buff.buffId / 100d).ToString("F2"));
                }
                else
                {
                    // With no buff chosen yet, the page leaves the main view and opens the buff
                    // panel itself; this repeats whenever the check runs again in this state.
                    buffDesLabel.text = string.Empty;
                    mainObj.SetActive(false);
                    buffObj.SetActive(true);
                    buffObj.GetComponent<CompetitionBuffPanel>().OnOpen();
                }
            }
            else
            {
                buffDesLabel.text = string.Empty;
                buffIcon.gameObject.SetActive(false);
                selectBuff.gameObject.SetActive(false);
            }
        }
        else
        {
            buffDesLabel.text = string.Empty;
            buffIcon.gameObject.SetActive(false);
            selectBuff.gameObject.SetActive(false);
        }
    }
   
    #region 报名阶段填充数据

    /// <summary>
    /// Subscribes as OnOpen does, then draws the groups at once from current data, without the
    /// change check and without CheckBuffIconState.
    /// </summary>
    public void SetData()
    {
        OnOpen();
        ShowCompetitionGroup();

    }
    #endregion


    #region 选拔赛填充数据

    public void SetPreelectGroup()
    {
        // The status callback stays registered; only the sign-state and knockout callbacks are
        // removed.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnStatusChange);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_TodayKnockout, ShowTop8Data);
    }
    #endregion

    #region 淘汰赛填充数据
    public void SetTop8Group()
    {
        // Stage 1 shows the cached knockout result at once; any other stage asks the server for
        // main contest info and draws when today's knockout data arrives.
        if (CompetitionDataCenter.contestStatus.stage == 1)
        {
            ShowTop8Data();
        }
        else
        {
            ContestCGMessage.CG_Get_MainContestInfo(true);
            DynamicDataCenter.RequestData(EmDataType.Competition_TodayKnockout, ShowTop8Data, true);
        }
       CheckBuffIconState();
    }
    

    /// <summary>
    /// Keeps asking for contest status while elimination battles run. Once the status moves on, it
    /// cancels any Invoke scheduled under this method's name, so the string must match the method
    /// name.
    /// </summary>
    private void CheckBattleStateRepeat()
    {
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
        {
            ContestCGMessage.CG_Get_ContestStatus(true);
        }
        else
        {
            CancelInvoke("CheckBattleStateRepeat");
        }
    }

    public void ShowTop8Data(params object[] param)
    {
        // Parameters are ignored; the bracket is always drawn from CurKnockoutResoult.
        top8Ctrl.SetData(CompetitionDataCenter.CurKnockoutResoult, false);
    }
    #endregion

    #region 庆功阶段
    public void SetEndGroup()
    {
    }
    #endregion

    #region UI响应函数
    public void OnSignUpBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionSignUpPanel");
        DisplayModelManager.ShowCompetitionHero(0, 0, 0);//关掉主界面模型
        TDDebug.LogCompetition("OnSignUpBtnClicked", DebugLevel.Info);
    }

    public void OnBetBtnClicked()
    {
        TDDebug.LogCompetition("OnBetBtnClicked", DebugLevel.Info);
        // Outside the betting/buff status a localized tip is shown instead and the page stays
        // open.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF)
        {
            UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionBetPanel");
            // The whole page object is hidden while the bet panel is open.
            gameObject.SetActive(false);
            DisplayModelManager.ShowCompetitionHero(0, 0, 0);//关掉主界面模型
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_OnlyBetTimeCanBet"), true, "ffffff");
        }

    }
    #endregion
}
