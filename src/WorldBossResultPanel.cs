/*
 * Runs the world boss or club battle result screen as a chain of animations, each started by the
 * callback of the one before. _OnOpen chooses the mode. InitUI hides every element. In club mode
 * the title leads straight to the buttons; in world boss mode it goes title, three stars, gold
 * reward and damage, then the buttons. The continue button clears the stored result and leaves for
 * the matching scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossResultPanel : UIPanelCtrlBase
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
	public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;
    public AwardGridCtrl awardGrid;

    public UILabel lblHarmValue;

    GC_Boss_battle_reward_Msg worldBossresultMsg;
    /// <summary>
    /// Created once and reused: the first ShowAwardGrid adds a single coin entry, and later calls
    /// only overwrite its count.
    /// </summary>
    List<RewardData> rewardDataLst = new List<RewardData>();

    /// <summary>
    /// When set, the next Update re-applies the current mode's result once and clears the flag.
    /// </summary>
    public bool test = false;

    void Update()
    {
        if (test)
        {
            if (Main.IsInClubPvpBattle())
            {
                SetClubBossData(ClubBattleDataCenter.warEndMsg);
            }
            else
            {
                SetWorldBossData(PvpDataCenter.worldBossBattleResult);
            }
            test = false;
        }
    }

    void InitUI()
    {
        lblHarmValue.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        titleAnimation.gameObject.SetActive(false);
        

        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        replayBtnAnimation.gameObject.SetActive(false);
    }

    protected override void _OnOpen(params object[] obj) 
    {
        if (Main.IsInClubPvpBattle())
        {
            SetClubBossData(ClubBattleDataCenter.warEndMsg);
        }
        else
        {
            SetWorldBossData(PvpDataCenter.worldBossBattleResult);
        }
    }

    /// <summary>
    /// The result message is not read; club mode hides the award grid and plays only the title,
    /// then the buttons.
    /// </summary>
    public void SetClubBossData(GC_War_End_Msg result)
    {
        InitUI();
        
        awardGrid.gameObject.SetActive(false);
        ShowTitle();
    }

    public void SetWorldBossData(GC_Boss_battle_reward_Msg result)
    {
        InitUI();

        worldBossresultMsg = result;

        // With a null result, everything stays hidden, because ShowTitle is never called.
        if (result == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }
        ShowTitle();
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        // The mode is checked again here, so the club path goes to the buttons and skips the star
        // and award steps.
        if (Main.IsInClubPvpBattle())
        {
            titleAnimation.Play(ShowReplayBtn);
        }
        else
        {
            titleAnimation.Play(ShowStar);
        }
        
    }

   
    //播放星星动画
    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.Play(3, ShowAwardGrid);
    }
    //播放物品奖励动画
    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        if (rewardDataLst.Count == 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardId = 0;
            rewardData.rewardKind = (int)EmRewardItemType.Coin;
            rewardDataLst.Add(rewardData);
        }
        // Reads worldBossresultMsg, which only SetWorldBossData sets; the world boss path reaches
        // this step only after a non-null result.
        rewardDataLst[0].rewardCount = worldBossresultMsg.gold;
        awardGrid.ShowAwards(rewardDataLst);
        lblHarmValue.gameObject.SetActive(true);
        string harmValue = StormLocalization.Get("WorldBossResult_HarmValue");
        lblHarmValue.text = harmValue + worldBossresultMsg.hurt.ToString();
        awardGridAnimation.Play(ShowReplayBtn);
    }

    public void ShowReplayBtn()
    {
        // Both buttons start together; the OK button is started by ShowOKBtn right after the
        // replay button.
        replayBtnAnimation.Play(true);
        ShowOKBtn();
    }
    //继续按盘出现
    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true);
    }
    //重来按钮回调
    public void OnBtnReplayClicked()
    {
        LevelManagerPVP.instance.Replay();
        UIPanelManagerLocal.instance.ClosePanel("Battle/WorldBossResultPanel", false);
    }
    //继续按钮回调
    public void OnBtnOKClicked()
    {
        if (Main.IsInClubPvpBattle())
        {
            // Clearing the stored result means a later open does not find this result.
            ClubBattleDataCenter.warEndMsg = null;
            Main.StartClubBattleScene();
        }
        else
        {
            PvpDataCenter.worldBossBattleResult = null;
            Main.SetChangeScenePanel("City/WorldBossUIPanel");
            Main.StartCityScene();
        }
    }
}
