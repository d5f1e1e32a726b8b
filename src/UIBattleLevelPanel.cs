/*
 * Runs the battle's level header: battle info, boss health, a countdown and a score area whose use
 * depends on the mode. For a daily battle InitLevelInfo loads a reward template and an ordered
 * list of bonus templates and sets totalScore; the mode then picks what the score area shows:
 * silver or exp progress toward totalScore, the NPC's health, boss damage, or for ELITE battles a
 * star bar fed by remaining time. Score flows from SetEnemykilled into a flying ball whose hit
 * calls SetScore, which converts raw values through CalculateScore before writing the label and
 * bar.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using FengBao_StaticData;

public class UIBattleLevelPanel : MonoBehaviour
{
    public BattleInfo battleInfo;
    public BossInfoCtrl bossInfo;
    public UIParticleEffect effectBoss;
    public GameObject goScore;
    public UIImageCtrl imageScore;
    public UILabel labelScore;
    public HpSliderBase sliderScore;
    public FlyBallManager scoreFlyBallManager;
    public UIStarProgress starProgress;
    public GameObject goLimitTime;
    public UILabel labelTime;
    public UILabel labelTarget;

    public const int SILVER_ICON = 9000502;
    public const int EXP_ICON = 9000509;
    public const int NPC_ICON = 9009202;
    public const int BOSS_ICON = 9000504;
    public static string[] iconScores = new string[] {};
    private int totalScore = 0;

    private RewardTemplateVO rewardTemp;
    private List<BonusTemplateVO> bonusTempList = new List<BonusTemplateVO>();


    public static UIBattleLevelPanel instance;
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

	public void InitBattle() {
        if (battleInfo != null)
        {
            battleInfo.gameObject.SetActive(true);
            BattleInfo.Init();
        }
        bossInfo.gameObject.SetActive(false);
        goScore.SetActive(false);
        goLimitTime.SetActive(false);
        labelTarget.gameObject.SetActive(false);
	}

    public void InitLevelInfo()
    {
        bossInfo.gameObject.SetActive(false);
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            enabled = true;
            rewardTemp = RewardTemplateVODataCenter.GetTemplateVO(
                DailyInstanceDataCenter.curInstance.rewardType, true);
            // Bonus ids come as a comma-separated list; each piece must parse as an integer or
            // Convert.ToInt32 throws, and the list keeps the string's order, which CalculateScore
            // reads as rising thresholds.
            string[] type = DailyInstanceDataCenter.curInstance.bonusType.Split(',');
            bonusTempList.Clear();
            for (int i = 0; i < type.Length; i++)
            {
                bonusTempList.Add(BonusTemplateVODataCenter.GetTemplateVO(Convert.ToInt32(type[i]), true));
            }
            // Computed once, in the same units SetScore shows, so the label and bar compare like
            // with like.
            totalScore = CalculateScore(LevelManagerBattle.instance.waveSpawn.GetTotalScoreMonster());
        }

        // ELITE overrides the mode: the star bar starts full and ShowCountDownTime drains it.
        if (Main.isXtreme == BattleXtreme.ELITE)
        {
            goScore.SetActive(false);
            labelTarget.gameObject.SetActive(false);
            starProgress.gameObject.SetActive(true);
            starProgress.SetProgress(1);
        }
        else
        {
            switch (Main.gameMode)
            {
                case EBattleGameMode.DAILY_SILVER:
                    goScore.SetActive(true);
                    starProgress.gameObject.SetActive(false);
                    labelTarget.gameObject.SetActive(true);
                    labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
                    imageScore.SetImage(SILVER_ICON);
                    // SetScore(0) still goes through CalculateScore, so the start reads as the
                    // first bonus entry's itemNum over totalScore rather than a bare zero.
                    ClearScore();
                    SetScore(0);
                    break;
                case EBattleGameMode.DAILY_EXP:
                    goScore.SetActive(true);
                    labelTarget.gameObject.SetActive(true);
                    labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
                    starProgress.gameObject.SetActive(false);
                    imageScore.SetImage(EXP_ICON);
                    ClearScore();
                    SetScore(0);
                    break;
                case EBattleGameMode.DAILY_NPC:
                    goScore.SetActive(true);
                    starProgress.gameObject.SetActive(false);
                    labelTarget.gameObject.SetActive(true);
                    labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
                    // Uses the NPC's own picture when an NPC AI exists, otherwise the fixed NPC
                    // icon.
                    int picId = NPC_ICON;
                    if (LevelManagerBattle.instance != null && LevelManagerBattle.instance.npcAI != null)
                    {
                        picId = LevelManagerBattle.instance.npcAI.enemyTemp.pictureID;
                    }
                    imageScore.SetImage(picId);
                    SetNpcHp(1f);
                    break;
                case EBattleGameMode.DAILY_BOSS:
                    goScore.SetActive(true);
                    labelTarget.gameObject.SetActive(false);
                    starProgress.gameObject.SetActive(false);
                    imageScore.SetImage(BOSS_ICON);
                    break;
                default:
                    goScore.SetActive(false);
                    labelTarget.gameObject.SetActive(false);
                    starProgress.gameObject.SetActive(false);
                    enabled = false;
                    break;
            }
        }
        goLimitTime.SetActive(false);
    }

    public void InitBossInfo(int maxHp, int num, string name, int iconId, bool showParticle)
    {
        bossInfo.gameObject.SetActive(true);
        bossInfo.InitBossHp(maxHp, num, name, iconId);
        if (showParticle)
        {
            effectBoss.Play(2.0f, null);
        }
    }

    public void HideBossInfo()
    {
        bossInfo.ReadyToHide();
    }

    public void SetBossHp(ActorInfo info)
    {
        bossInfo.SetBossHp(info);
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            if (Main.gameMode != EBattleGameMode.DAILY_BOSS)
            {
                return;
            }
            // Score in boss mode is health lost in ten-thousandths: hpPer10000 2500 gives 7500,
            // which SetScore then converts.
            int hpPer10000 = 10000 - info.hpPer10000;
            SetScore(hpPer10000);
        }
    }

    public void ClearScore()
    {
        scoreFlyBallManager.Clear();
    }

    private bool inited = false;
    /// <summary>
    /// The fly-ball manager is set up on the first ball only, with OnFlyBallHit as its callback and
    /// the score label.
    /// </summary>
    public void ShowScoreBall(Vector3 posFrom, int value)
    {
        if (!inited)
        {
            inited = true;
            scoreFlyBallManager.Init(OnFlyBallHit, labelScore);
        }
        scoreFlyBallManager.ShowFlyBall(posFrom, value);
    }

    public void OnFlyBallHit(FlyBallCtrl ctrl)
    {
        SetScore(ctrl.storeValue);
    }

    /// <summary>
    /// Takes a raw value, not a score; the bar fraction is the converted score over totalScore.
    /// </summary>
    public void SetScore(int value)
    {
        value = CalculateScore(value);
        labelScore.text = String.Format("{0} / {1}", value, totalScore);
        sliderScore.SetPercent((float)value / totalScore);
    }

    /// <summary>
    /// Needs a daily battle's InitLevelInfo to have filled rewardTemp and at least one bonus entry.
    /// Example: rewardValues 10, itemNum 2, value 35 gives 35 / 10 = 3 by integer division, times 2
    /// = 6; with bonus thresholds 0, 30, 50 the walk passes 0 and 30, stops at 50, and adds the
    /// second bonus's itemNum. When no threshold is passed the first bonus still applies.
    /// </summary>
    public int CalculateScore(int value)
    {
        int score = value / rewardTemp.rewardValues;
        score *= rewardTemp.itemNum;
        int bonusIndex = 0;
        for (int i = 0; i < bonusTempList.Count; i++)
        {
            if (value > bonusTempList[i].bonusValues1)
            {
                bonusIndex = i;
            }
            else
            {
                break;
            }
        }
        score += bonusTempList[bonusIndex].itemNum;
        return score;
    }

    public void SetEnemykilled(Vector3 enemyPos, int enemyKilled)
    {
        // Only silver and exp modes score kills: a tip shows one kill's itemNum, and a fly ball is
        // launched with the kill count.
        if (Main.gameMode == EBattleGameMode.DAILY_SILVER ||
            Main.gameMode == EBattleGameMode.DAILY_EXP)
        {
            if (BattleTipsMgr.instance != null)
            {
                BattleTipsMgr.instance.ShowScore(enemyPos, rewardTemp.itemNum);
            }
            ShowScoreBall(enemyPos, enemyKilled);
        }
    }

    public void SetNpcHp(float hpPer1)
    {
        if (Main.gameMode != EBattleGameMode.DAILY_NPC)
        {
            return;
        }
        sliderScore.SetPercent(hpPer1);
        // p0 formats as a whole percent in the current culture, e.g. 0.456 shows as 46 with the
        // culture's percent sign.
        labelScore.text = hpPer1.ToString("p0");
    }

    public void ShowCountDownTime(float time, float timeLimit)
    {
        // Example: timeLimit 180 and time 55.4 leave 124.6, truncated to 124 and shown as 02:04;
        // past the limit it stays at 00:00.
        int second = (int)(timeLimit - time);
        if (second < 0)
        {
            second = 0;
        }
        goLimitTime.SetActive(true);

        if (Main.isXtreme == BattleXtreme.ELITE)
        {
            starProgress.SetProgress((timeLimit - time) / timeLimit);
        }

        int minute = second / 60;
        second = second % 60;
        labelTime.text = string.Format("{0:00}:{1:00}", minute, second);
    }
}
