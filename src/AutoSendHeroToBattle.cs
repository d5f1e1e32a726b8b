/*
 * Static helper that sends heroes onto tower slots during a wave when a wave's GM template trigger
 * fires. Init must run first for each wave. On a wave change it reloads the wave's templates and
 * clears temporaryHeroList. On every call it rebuilds the countdown list and the enemy-distance
 * checkpoint, then registers temporary heroes. TryAutoSendHeroToBattle handles event triggers and
 * TryAutoSendHeroToBattleByTime handles countdown triggers. Both place heroes through CreateHero
 * and may play a dialogue afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
public class AutoSendHeroToBattle
{
    const bool ENABLE_LOG = false;
    /// <summary>
    /// Last wave loaded by Init; templates are reloaded only when the wave ID passed in differs
    /// from this value.
    /// </summary>
    static int curWaveID = 0;
    /// <summary>
    /// Stays null until Init loads a wave; TryAutoSendHeroToBattle returns early while it is null.
    /// </summary>
    static List<GMTemplateVO> curWaveItemTmplList = null;
    static List<HeroData> temporaryHeroList = new List<HeroData>();
    /// <summary>
    /// Holds the argument of the wave's first EnemyCloseToEn template. int.MinValue means none is
    /// pending: Init leaves it there when the wave has no such template, and
    /// TryAutoSendHeroToBattle resets it there after that trigger fires.
    /// </summary>
    public static int enemyEndDistCheckPoint = int.MaxValue; //敌方终点检查点
    /// <summary>
    /// Countdown-triggered templates still waiting to fire; each entry is removed once its hero is
    /// sent.
    /// </summary>
    public static List<GMTemplateVO> autoSendHeroByTimeList = new List<GMTemplateVO>();

    /// <summary>
    /// 初始化与当前波次相关的临时英雄
    /// </summary>
    public static void Init(int waveID)
    {
        //切换了波次，则获取新的道具模板信息
        if (curWaveID != waveID)
        {
            curWaveID = waveID;
            curWaveItemTmplList = StaticDataCenter.GetGMTemlateVOsByWaveID(waveID);

            temporaryHeroList.Clear();
        }

        // Rebuilt on every call, even when the wave is unchanged, so calling Init again restores
        // countdown entries that already fired.
        autoSendHeroByTimeList.Clear();
        //波次之间能够有相同条件的，是以第一个为准
        //找出当前波次开启使用英雄的终点距离检查点
        enemyEndDistCheckPoint = int.MinValue;
        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            // Only the first EnemyCloseToEn template sets the checkpoint. Later ones fail this
            // test and also fail the TimeCountdown test below, so they are ignored. For example,
            // arguments 300 then 500 give a checkpoint of 300.
            if (enemyEndDistCheckPoint == int.MinValue && tmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.EnemyCloseToEn)
            {
                enemyEndDistCheckPoint = tmpl.heroAutoEnterBattleArg;
            }
            else if (tmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.TimeCountdown)
            {
                autoSendHeroByTimeList.Add(tmpl);
            }
        }

        AddTempHeroes();
    }

    /// <summary>
    /// 尝试自动派出英雄到战场
    /// </summary>
    public static void TryAutoSendHeroToBattle(int waveID, EmAutoSendHeroToBattleType type, int arg)
    {
        if (curWaveItemTmplList == null)
        {
            return;
        }

        // Every template matching the trigger fires, so one call can send several heroes.
        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            //触发类型不同则忽略
            if (tmpl.heroAutoEnterBattleType != (int)type)
            {
                continue;
            }

            //生成怪物
            if (type == EmAutoSendHeroToBattleType.CreateMonster)
            {
                //怪物ID不同则忽略
                if (tmpl.heroAutoEnterBattleArg != arg)
                {
                    continue;
                }
            }

            //推进到战场
            if (tmpl.heroAutoEnterBattleType == (int)EmAutoSendHeroToBattleType.EnemyCloseToEn)
            {
                enemyEndDistCheckPoint = int.MinValue;
            }
            CreateHero(tmpl.towerID, tmpl.itemID);

            //需要播放对话
            if (tmpl.speakID > 0)
            {
                DialogueLogic.PlayDialog(tmpl.speakID);
            }
        }
    }


    //当到达规定时间后出战
    public static void TryAutoSendHeroToBattleByTime(EmAutoSendHeroToBattleType type, int battleTime)
    {
              
        if (autoSendHeroByTimeList.Count == 0)
        { 
            return;
        }

        for (int i = 0; i < autoSendHeroByTimeList.Count;i++)
        {
            GMTemplateVO tmpl = autoSendHeroByTimeList[i];
            //时间未达到出战时间，预防跳跃跃过时间
            if (tmpl.heroAutoEnterBattleArg > battleTime)
            {                
                continue;
            }
            // The test above uses ">", so a template whose time was skipped still fires on a later
            // call. For example, an argument of 30 fires when battleTime jumps from 28 to 32.
            CreateHero(tmpl.towerID, tmpl.itemID);
            //需要播放对话
            if (tmpl.speakID > 0)
            {
                DialogueLogic.PlayDialog(tmpl.speakID);
            }
            // Removing the entry and stepping i back keeps the loop on the element that shifted
            // into this slot, and makes each template fire only once.
            autoSendHeroByTimeList.RemoveAt(i);
            i--;
        }
    }

    /// <summary>
    /// 添加临时英雄
    /// </summary>
    public static void AddTempHeroes()
    {
        foreach (GMTemplateVO tmpl in curWaveItemTmplList)
        {
            // Registers only hero-type items that have some positive auto-enter trigger.
            if (tmpl.itemType == (int)EmBagType.Hero && tmpl.heroAutoEnterBattleType > 0)
            {
                //临时增加英雄
                GuideHeroDatas.CreateHeroServerDataByID(tmpl.itemID);

                //加了之后会自动增加临时英雄
            }
        }
    }

    /// <summary>
    /// 在塔位上创建英雄
    /// </summary>
    public static void CreateHero(int towerMarkID, int heroID)
    {
        // Scans every tower, so each tower with a matching ID gets a hero if it is empty.
        foreach (TowerCtrl ctrl in LevelManagerBattle.towerCtrlList)
        {
            if (ctrl.towerID == towerMarkID)
            {
                HeroAI heroAI = ctrl.myHero;
                if (heroAI == null)
                {
                   
                    LevelManagerBattle.instance.CreateHero(ctrl, 0, heroID);
                    // Refreshes the tower marker and display after the hero is created.
                    ctrl.ShowTowerMark();
                    ctrl.UpdateTowerShow();
                }
                else
                {
                    // An occupied tower is left unchanged, and only an error is logged.
                    Debug.LogError("there is a hero on tower stage");
                }
            }
        }
    }
}
