/*
 * Drives the battle-victory panel as a chain of animations, where each step starts the next from
 * its completion callback. SetInfo stores the end-of-battle message and hides every part. Then the
 * title plays, then the stars, then either the single score value or up to three currency slots
 * followed by the item grid, and finally the back and refight buttons. Every step reads the
 * message kept in resultMsg, so SetInfo must run before any of them. The click handlers close the
 * panel and then restart a level map, open the rename panel for one special wave, or return to the
 * city.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

/// <summary>
/// 战斗胜利面板。
/// </summary>
public class FbJieSuanWinUIPanel : MonoBehaviour
{
    /// <summary>
    ///显示npc加经验 是否显示
    /// </summary>
    public UILabel lblNotGetExtraAward;
    /// <summary>
    ///     任务完成的提示 
    /// </summary>
    public GameObject taskFinishLabel;
    /// <summary>
    ///     创建的奖励集合
    /// </summary>
    public AwardGridCtrl awardGrid;

    /// <summary>
    /// 返回主城按钮。
    /// </summary>
    public GameObject backBtn;
    /// <summary>
    /// 继续战斗按钮。
    /// </summary>
    public GameObject refightBtn;

    // 进入战斗界面后，依次计算
    private GC_War_End_Msg resultMsg;
    /// <summary>
    /// 获得3星提示
    /// </summary>
    public GameObject howToGet3StarTip;
    // 动效控件
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation backBtnAnimation;
    public FbJieSuanWinBtnAnimation refightBtnAnimation;
    
    /// <summary>
    /// Container for the score row; it is shown only on the ShowJifen path, where lblJifen gets the
    /// reward count.
    /// </summary>
    public GameObject jifengObj;
    public UILabel lblJifen;
    
    public GameObject doubleRewardTip;
    // 奖励控件列表
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
    // 特效
    public UIParticleEffect successEffect;
    /// <summary>
    /// Set to true on both branches of ShowBackBtn, so the back button appears whenever that step
    /// runs.
    /// </summary>
    private bool isBackBtnShow = false;
    /// <summary>
    /// False for daily battles and true for every other battle type; it is passed to the refight
    /// button animation.
    /// </summary>
    private bool isContinueBtnShow = false;
    /// <summary>
    /// 返回按钮动效起始坐标
    /// </summary>
    private float xbackBtn = -140f;
    /// <summary>
    /// 用于测试的假数据
    /// </summary>
    public bool test = false;
    /// <summary>
    /// Ticking test replays the whole sequence once with the last stored message, after stopping
    /// ImportantEffect on each grid award; the flag then clears itself.
    /// </summary>
    void Update()
    {
        if (test)
        {
            for (int i = 0; i < awardGrid.listAwardCtrl.Count; i++)
            {
                awardGrid.listAwardCtrl[i].ImportantEffect.Stop();
            }
            SetInfo(resultMsg);
            test = false;
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitUI()
    {
        // 奖励
        for (int i = 0; i < awardCtrlArray.Length; ++i)
        {
            // Every slot starts hidden; ShowAwardCtrlArray re-enables only the slots it fills.
            awardCtrlArray[i].gameObject.SetActive(false);
        }
        // Hides each animated part so the steps can reveal them in order. doubleRewardTip and
        // howToGet3StarTip are not touched here; they are set later in the chain.
        titleAnimation.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        awardCtrlAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        backBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
        lblNotGetExtraAward.gameObject.SetActive(false);
        jifengObj.gameObject.SetActive(false);
        successEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置信息。
    /// </summary>
    public void SetInfo(GC_War_End_Msg msg)
    {
        // The message is stored before the null check, so a null message leaves the panel fully
        // hidden and replaces the previous result.
        resultMsg = msg;
        InitUI();

        if (msg == null)
        {
            return;
        }

        // 显示标题
        ShowTitle();

        // The double-reward tip shows only for normal battles other than wave 100001, and only
        // when the wave's template counts as normal and the double-reward activity is open. The
        // exclusion checks Main.waveID, but the template is looked up by the message's waveId.
        if (Main.battleType == BattleType.NORMAL_BATTLE 
            && Main.waveID != 100001)
        {
            BattleNormalSetVO battleWave = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId);          
            doubleRewardTip.SetActive(EnumCollection.IsNormal(battleWave) && OperationActivityDataCenter.IsActivityOpen(ActivityType.WAR_REWARD_DOUBLE));
        }
        else
        {
            doubleRewardTip.SetActive(false);
        }
    }

    /// <summary>
    /// 显示标题。
    /// </summary>
    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        // ShowStar runs when the title animation reports completion.
        titleAnimation.Play(ShowStar);
    }
    /// <summary>
    /// 显示星
    /// </summary>
    public void ShowStar()
    {
        successEffect.gameObject.SetActive(true);
        starAnimation.gameObject.SetActive(true);
        // A result whose only group holds exactly one row of kind 24 takes the ShowJifen path; any
        // other shape goes to the currency slots and then the grid. The condition reads
        // RewardsList.Count, so RewardsList must be non-null by this point.
        if (resultMsg.RewardsList.Count == 1 && resultMsg.RewardsList[0].rewardDataList.Count == 1 && resultMsg.RewardsList[0].rewardDataList[0].rewardKind == 24)
        {
            starAnimation.Play(resultMsg.star, ShowJifen);
        }
        else
        {
            starAnimation.Play(resultMsg.star, ShowAwardCtrlArray);
        }
    }
    /// <summary>
    /// 显示积分（竞技场）
    /// </summary>
    public void ShowJifen()
    {
        // The tip on how to reach three stars shows for any star count other than 3.
        howToGet3StarTip.SetActive(resultMsg.star != 3);
        lblJifen.text = resultMsg.RewardsList[0].rewardDataList[0].rewardCount.ToString();
        jifengObj.gameObject.SetActive(true);

        // The score path skips the slot and grid steps and goes straight to the buttons.
        ShowBackBtn();
    }
    /// <summary>
    /// 显示3个货币类奖励
    /// </summary>
    public void ShowAwardCtrlArray()
    {
        howToGet3StarTip.SetActive(resultMsg.star != 3);
        awardCtrlAnimation.gameObject.SetActive(true);

        // Holds at most three currency rewards, one per slot of awardCtrlArray; qualifying
        // rows beyond the third get no slot.
        bool[] show = new bool[3];
        // k is the next free slot, and only the first reward group is read, in list order.
        // Example: Silver 100, an item, Diamond 0, PlayerExp 50 fills slot 0 with Silver and slot
        // 1 with PlayerExp, skips the zero Diamond, and leaves slot 2 hidden.
        int k = 0;
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {         
            foreach (RewardData row in resultMsg.RewardsList[0].rewardDataList)
            {
                if (row.rewardCount > 0 && k < show.Length)
                {
                    switch ((EItemType)row.rewardKind)
                    {
                        case EItemType.Silver:
                        case EItemType.Diamond:
                        case EItemType.HeroExp:
                        case EItemType.PlayerExp:
                            awardCtrlArray[k].SetInfo(row.rewardId, row.rewardKind, row.rewardCount);
                            show[k] = true;
                            ++k;
                            break;
                    }                   
                }
            }
        }
        for (int i = 0; i < show.Length; ++i)
        {
            awardCtrlArray[i].gameObject.SetActive(show[i]);
        }

        // 安全性设定          
        int showCount = 0;
        // showCount tells the slot animation how many slots to play. With no slot filled, the
        // animation is skipped and the grid step is called directly, so the chain still continues.
        for (int i = 0; i < show.Length; ++i)
        {
            if (show[i]) showCount++;
        }
        if (showCount == 0)
        {
            ShowAwardGrid();
        }
        else
        {
            awardCtrlAnimation.Play(ShowAwardGrid, showCount, true);
        }
    }
    /// <summary>
    /// 显示格子里的道具。
    /// </summary>
    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        lblNotGetExtraAward.text = StormLocalization.Get("Pve_Result_No_Extra_Reward");
        List<RewardData> rlist = null;
        // The grid takes every row of the first group whose kind is not one of the four currency
        // kinds, whatever its count. Currency rows therefore never reach the grid, even those left
        // over after the third slot.
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {
             rlist = new List<RewardData>();
            foreach (RewardData row in resultMsg.RewardsList[0].rewardDataList)
            {
                switch ((EItemType)row.rewardKind)
                {
                    case EItemType.Silver:
                    case EItemType.Diamond:
                    case EItemType.HeroExp:
                    case EItemType.PlayerExp:
                        break;
                    default:
                        rlist.Add(row);
                        break;
                }

            }
            awardGrid.ShowAwards(rlist);
            // The no-extra-reward label shows when the filtered list is empty or when there is no
            // reward group at all.
            lblNotGetExtraAward.gameObject.SetActive(rlist.Count == 0);
        }
        else
        {

            lblNotGetExtraAward.gameObject.SetActive(true);
        }
      
        // With nothing in the grid, its animation is skipped and the buttons come up at once;
        // otherwise they come up when the grid animation finishes.
        if (null== rlist|| rlist.Count == 0)
        {
            ShowBackBtn();
        }
        else
        {
            awardGridAnimation.Play(ShowBackBtn);
        }
    }
    /// <summary>
    /// 显示返回主城按钮
    /// </summary>
    public void ShowBackBtn()
    {
        backBtnAnimation.gameObject.SetActive(true);

        // Daily battles get only a back button, so it is centred at x 0. Other battles place it at
        // xbackBtn, -140, beside the refight button. The y coordinate is kept in both cases.
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isBackBtnShow = true;
            // 居中
            backBtn.transform.localPosition = new Vector3(0, backBtn.transform.localPosition.y, 0); //暂时
        }
        else
        {
            isBackBtnShow = true;
            backBtn.transform.localPosition = new Vector3(xbackBtn, backBtn.transform.localPosition.y, 0);
        }
        backBtn.SetActive(isBackBtnShow);
        backBtnAnimation.Play(isBackBtnShow);

        // The refight step is called straight away, with no completion callback between the two
        // button animations.
        ShowRefightBtn();
    }

    /// <summary>
    /// 显示继续战斗
    /// </summary>
    public void ShowRefightBtn()
    {
        refightBtnAnimation.gameObject.SetActive(true);

        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isContinueBtnShow = false;
        }
        else
        {
            isContinueBtnShow = true;
        }
      
        refightBtnAnimation.Play(isContinueBtnShow);
    }

    /// <summary>
    /// 继续战斗
    /// </summary>
    public void OnBtnRefightClicked()
    {
        // The result panel is closed first on every path.
        UIPanelManagerLocal.instance.ClosePanel("Battle/FbJieSuanUIpanel");
        // Wave 100001 opens the rename panel instead of restarting, and it skips both Refight and
        // the share jump panel.
        if (Main.waveID == 100001)//重新挑战名字界面特殊处理
        {
            UIRenamePanel.showDialogue = true;
            UIRenamePanel.showBlackBg = true;
            UIPanelManagerGlobal.instance.OpenPanel("Global/RenamePanel");
            return;
        }
       
        Refight();
      
        ShareDataCenter.ShowShareJumpPanel();
       
    }
    private void Refight()
    {
        // Daily battles return to the level map with no arguments; battle types other than daily
        // and normal do nothing here.
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            Main.StartLevelMapScene();
        }
        else if (Main.battleType == BattleType.NORMAL_BATTLE)
        {
            // Elite and nightmare templates restart on the wave stored in xtremeWave or
            // hardWaveID; other normal waves move on to nextWaveID.
            BattleNormalSetVO battleWave = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId);

            if (EnumCollection.IsElite(battleWave))
            {
                Main.StartLevelMapScene(battleWave.xtremeWave, battleWave.xtremeWave, false);
            }
            else if (EnumCollection.IsNightmare(battleWave))
            {
                Main.StartLevelMapScene(battleWave.hardWaveID, battleWave.hardWaveID, false);
            }
            else
            {
                // Flags the wave detail panel to play its get-more-stars animation when the
                // finished wave is the one recorded in getMoreStarWaveID.
                FbWaveDetailPanel.showGetMoreStarAnima = BattleFieldDataCenter.getMoreStarWaveID == battleWave.waveID;
                // Wave 10103 opens map 10103 while passing nextWaveID as the second argument.
                if (Main.waveID == 10103)
                {
                    Main.StartLevelMapScene(10103, battleWave.nextWaveID, true);
                }
                else if (battleWave.nextWaveID / 100 == battleWave.waveID / 100)
                {//没有异常处理
                    // The last argument is true when the next wave shares the hundreds block,
                    // waveID / 100, with this one. Example: 10203 to 10204 gives 102 == 102, so
                    // true; 10205 to 10301 gives 102 against 103, so false.
                    Main.StartLevelMapScene(battleWave.nextWaveID, battleWave.nextWaveID, true);
                }
                else
                {
                    Main.StartLevelMapScene(battleWave.nextWaveID, battleWave.nextWaveID, false);
                }
            }
        }
    }
    // 返回主界面。
    public void OnBtnReturnToCityClicked()
    {
        // The task panel is registered for the scene change only when the task-finished label is
        // showing and neither beginner guidance nor a new-function tip is pending. It is set
        // before StartCityScene is called.
        if (taskFinishLabel.activeSelf && !BeginnersGuideLogic.IsPlaying() && !BeginnersGuideLogic.HasNewFunctionTipToShow())
        {            
            Main.SetChangeScenePanel("City/TaskPanel");
        }

        Main.StartCityScene();           

        RedPointManager.GetInstance().NewFunctionOpen(false);
    }
}
