/*
 * Runs one battle level from loading to result. It loads the wave and level templates, preloads
 * assets and pooled actors, then moves a static state through INIT, FORMATIONS, PREPARING,
 * FIGHTING and END, and each fighting frame it advances spawning, box generation, auto-sent
 * heroes, the time limit and mana recovery. Monsters, summons and the NPC are recycled through a
 * per-id GameObject queue, and heroes and end points go through the base class preload list. Most
 * battle state is static and read through the singleton, so InitializeLevel must run before
 * LoadSoundFile, CreateNpc and StartLevel, because those read waveData and levelData.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using FengBao_StaticData;
using FengBao;

public class LevelManagerBattle : LevelManagerBase
{
    /// <summary>
    /// Singleton set in Awake and cleared in OnDestroy. The static state queries return a default
    /// when it is null, but RemoveMonster, EnemyKilled, ChangeTeam and similar helpers dereference
    /// it directly and need a live battle.
    /// </summary>
    public static LevelManagerBattle instance = null;

    /// <summary>
    /// Build resource spent when a hero is placed or levelled up. ChangeRes never lets it go below
    /// zero, and InitWaveData resets it to the wave's startRes.
    /// </summary>
    public static int heroRes = 0;
    /// <summary>
    /// Current skill mana. ChangeMana clamps it to the range 0..maxMana, and InitWaveData resets
    /// both values from the wave template.
    /// </summary>
    public static float curMana = 0;
    public static float maxMana = 0;

    /// <summary>
    /// Time scale passed to Main.SetGameSlow while at least one boss-death effect is active (see
    /// BossDieEffect).
    /// </summary>
    public const float BOSS_DIE_SLOW_SCALE = 0.5f;
    public const float BOSS_DIE_SLOW_TIME = 1f;
    /// <summary>
    /// Target number of hero objects, counting both heroList and preloadList, that PreLoadInHeros
    /// tries to reach.
    /// </summary>
    public const int PRELOAD_HERO_COUNT = 4;

    /// <summary>
    /// Template for a timed window of faster mana recovery. When it is null, only the wave's normal
    /// recovery applies.
    /// </summary>
    RestoreMpVO speedUpManaRecover = null;
    /// <summary>
    /// Both timers add up Time.deltaTime in seconds and are compared, after multiplying by 1000,
    /// against template intervals given in milliseconds.
    /// </summary>
    float manaRecverTimer = 0;
    float speedUpManaRecverTimer = 0;

    /// <summary>
    /// Created only when the level has box marks, so every use is guarded by a null check.
    /// </summary>
    public BoxManager boxManager = null;
    /// <summary>
    /// Asset names loaded in GetMainFilesToBeDownload. On a full Release the end point and common
    /// effect reference counts are dropped again.
    /// </summary>
    string[] boxResouces = new string[] { "BaoXiang1", "BaoXiang2", "BaoXiang3" };
    string[] endPointResouces = new string[] { "ZhongDian01_ShouJi01", "ZhongDian01_SiWang01" };
    string[] commonEffectRes = new string[] { "chusheng", "kongtawei", "siwang", "xuanzhongtawei", "Hero_Flag", "suduxian", "GhostFire", "ChangJing_HuiLanDian" };


    /// <summary>
    /// Owns the spawn schedule. It is initialised in InitializeLevel, started in StartLevel and
    /// StartWave, and ticked every fighting frame.
    /// </summary>
    public WaveSpawn waveSpawn = new WaveSpawn();

    /// <summary>
    /// Battle phase shared by all static queries. Update dispatches on it each frame, and Release
    /// sets it to NONE.
    /// </summary>
    private static EBattleState battleSceneState = EBattleState.INIT;               //大战斗阶段处理

    public static UIBattlePanel battlePanel;
   
    public static UIBattlePostedPanel postedPanel;

    //未开始发怪时,专门存储创建好的怪

    private static Dictionary<int, Queue<GameObject>> monsterObjectQueue = new Dictionary<int, Queue<GameObject>>();  //已经创建过的怪物队列,关卡销毁清掉

    /// <summary>
    /// One controller per tower mark, rebuilt by CreateTowerList. Static so the tower search
    /// helpers can reach it.
    /// </summary>
    public static List<TowerCtrl>   towerCtrlList = new List<TowerCtrl>();      //防御塔,界面上显示
    public static BattleNormalSetVO          waveData = null;
    public static BattleLevelInfoVO levelData = null;

    /// <summary>
    /// Copied from the wave template and then scaled by the club ratio in club PVE battles.
    /// InitializeLevel only sets them here.
    /// </summary>
    public static int enemyHpRatio = 0;//敌人血量系数
    public static int enemyAttackRatio = 0;//敌人攻击系数

    /// <summary>
    /// Opened lazily by ShowEndPointHurtEffect and cleared on Release so the next level opens it
    /// again.
    /// </summary>
    public static GameObject     bloodPanel = null;
    static Animation            bloodPanelAni = null;

    /// <summary>
    /// Counts fighting frames that are not frozen by a skill screen effect. Every sixth one runs
    /// UpdateAutoSendHero.
    /// </summary>
    int battleCounter = 0;
    /// <summary>
    /// Time limit in the same unit as battleTime. A value of 0 or below means the wave has no
    /// limit.
    /// </summary>
    float limitTime = 0;
    float battleTime = 0;
    /// <summary>
    /// Holds Time.unscaledTime at battle start until WinLose turns it into the elapsed unscaled
    /// duration for the report.
    /// </summary>
    float battleUnscaledTime;
    public int newMonsterId = 0;
    public int enemySpawnedNum = 0;
    /// <summary>
    /// Kill and death counters, reset in StartBattle and raised together in EnemyKilled.
    /// </summary>
    public SafeInt enemyKilledNum = 0;
    public SafeInt enemyDiedNum = 0;
    public int totalMonsterNum = 0;
    /// <summary>
    /// Number of boss-death effects currently running. It drives the slow-motion toggle in
    /// BossDieEffect and is reset by StopLevel.
    /// </summary>
    public static int isPlayBossDieEffect = 0;
    /// <summary>
    /// Boss shown in the boss bar. StartLevel clears it, ShowBossInfo picks it, and win checks
    /// compare dying monsters against it.
    /// </summary>
    public static MonsterAI curBossAI = null;
    public NpcAI npcAI = null;

    /// <summary>
    /// Frames left before the battle starts on its own during FORMATIONS. Zero means it is off.
    /// </summary>
    int autoStartBattle = 0;                                        //延迟几帧自动开始战斗

    public static bool inCastSkillScreenEffect = false;             //播放技能全屏特效

    public static bool isBattleWin = false;

    public static bool isFirstPlay = false;

    /// <summary>
    /// Increasing counter appended to actor names so every created or reused actor gets a distinct
    /// name.
    /// </summary>
    private int createIndex;

    #region logic
    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
        PlayerPrefs.Save();          //临时处理， 
    }

    public override void InitUIPanel()
    {
        // Drops any existing local panel manager so this level builds its UI from scratch.
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    public override void InitializeLevel()
    {
        // The base initialisation runs first, before the wave template is read.
        base.InitializeLevel();

        //治疗当前HP,初始化波次数据时要用
        waveData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

        // The ratios are copied before the club scaling below, so the scaling always starts from
        // the wave's base values.
        enemyHpRatio = waveData.hpRatio;
        enemyAttackRatio = waveData.atkRatio;

        newMonsterId = waveData.newMonsterID;

        //初始化波数据，主要是资源数量问题
        InitWaveData();

        //                       获得公会怪物的波怪物属性调整系数
        if (Main.IsInClubPveBattle())
        {
            ClubBattleTemplateVO clubData = ClubBattleTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.myCastleId, true);
            // Scales both ratios by PVEFightRatio in ten-thousandths. For example, hpRatio 12000
            // with PVEFightRatio 5000 gives 12000*5000/10000 = 6000, and the integer division
            // drops any remainder.
            enemyHpRatio = enemyHpRatio * clubData.PVEFightRatio / 10000;
            enemyAttackRatio = enemyAttackRatio * clubData.PVEFightRatio / 10000;
        }

        // The spawner gets this manager and the wave's monster list, which PreLoadMonsters later
        // reads back through GetMonsterIDs.
        waveSpawn.Init(this, waveData.monster);

        WaveRecord.Init(Main.waveID);

        // INIT stays in place until StartLevel moves the battle to FORMATIONS.
        battleSceneState = EBattleState.INIT;                                                //关卡准备中
    }

    public void CreateTowerList()
    {
        // Cleared first so that calling it again does not leave stale controllers from an earlier
        // run in the shared static list.
        towerCtrlList.Clear();

        foreach (TowerMark mark in levelInfo.towerMarkList)
        {
            TowerCtrl towerCtrl = mark.gameObject.AddComponent<TowerCtrl>();
            towerCtrlList.Add(towerCtrl);           //创建每个槽上的控制器
        }
    }

    public override void GetMainFilesToBeDownload()
    {
        base.GetMainFilesToBeDownload();

        //动态计算主文件中需要预加载资源
        if (levelInfo.boxMarkList.Count > 0)
        {
            for (int i = 0; i < boxResouces.Length; ++i)
            {
                AssetBundleLoader.GetInstance().LoadAsset(boxResouces[i]);
            }
            boxManager = new BoxManager(this);
        }
        else
        {
            boxManager = null;
        }

        //防守中心点
        for (int i = 0; i < endPointResouces.Length; ++i)
        {
            AssetBundleLoader.GetInstance().LoadAsset(endPointResouces[i]);
        }

        //镰刀需要预加载的特效
        for (int i = 0; i < commonEffectRes.Length; i++)
        {
            AssetBundleLoader.GetInstance().LoadAsset(commonEffectRes[i]);
        }

        //初始化防守目标
        for (int i = 0; i < levelInfo.endMarkList.Count; i++)
        {
            // Each end mark gets an EndPointAI, reused from the preload list when one with the
            // mark's id exists.
            CreateEndPoint(levelInfo.endMarkList[i]);
        }

        //初始化护送Npc
        CreateNpc(levelInfo.npcMark);
    }

    public override void LoadSoundFile()
    {
        if (waveData != null)
        {
            //加载战斗开始音效
            AudioMgr.OnlyLoadSoundFile("yinxiao/a_zhandoukaishi");

            //加载战斗关卡背景音乐，战斗中的背景音乐不能在这里放了，会切换关卡时卡顿一下
            int battleLevelId = waveData.levelID;
            // levelData is assigned only here. StartLevel and StartBattle read soundID1 and
            // soundID2 from it, so this must run before them.
            levelData = StaticDataCenter.GetBattleLevelInfoTemplate(battleLevelId);
            if (levelData != null)
            {
                SoundTemplateVO soundTmpl = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID1, true);
                if (soundTmpl != null)
                {
                    AudioMgr.OnlyLoadSoundFile(soundTmpl.soundName);
                }

                soundTmpl = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID2, true);
                if (soundTmpl != null)
                {
                    AudioMgr.OnlyLoadSoundFile(soundTmpl.soundName);
                }
            }
        }
    }

    public override void InitLevelAttData()
    {
        //初始化关卡数据
        if (LevelInfo.GetInstance() == null)
        {
            return;
        }

        PathfindingCenter pfCenter = LevelInfo.GetInstance().gameObject.GetComponent<PathfindingCenter>();
        // The cast to UnityEngine.Object uses Unity's overloaded null test, so a destroyed
        // component also counts as missing and a fresh PathfindingCenter is added.
        if (null == (UnityEngine.Object)pfCenter)
        {
            LevelInfo.GetInstance().gameObject.AddComponent<PathfindingCenter>();
        }

        //读取是否是第一次玩
        JudgeFirstPlay();

        // Tower controllers are created here, after pathfinding is in place, and each one is added
        // to its mark's GameObject.
        CreateTowerList();
        AutoSendHeroToBattle.Init(Main.waveID);
    }

    public override void StartLevel()
    {
        //播放场景行军的背景音
        AudioMgr.PlayBackGround(levelData.soundID1);

        battlePanel = UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattlePanel") as UIBattlePanel;
        // The fight widgets stay hidden until StartBattle calls ShowFightPanel with the wave's
        // values.
        battlePanel.HideFightPanel();

        postedPanel = UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattlePostedPanel") as UIBattlePostedPanel;

        //在这打开新手引导剧情
        if (Main.waveID == 100000)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/WakeUpInPalacePanel");
            battlePanel.gameObject.SetActive(false); 
            postedPanel.gameObject.SetActive(false);            
        }
        else if (Main.waveID == 100001)
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/ZhangFeiVSLvBuPanel");            
            battlePanel.gameObject.SetActive(false);
            postedPanel.gameObject.SetActive(false);
        }
        //检查是否有新手引导事件要执行比如剧情弹框、救治校场一类的
        CheckBeginnersGuide();        

        //刷小怪开始
        waveSpawn.StartLevel();

        // Cleared so ShowBossInfo and BossDie start searching afresh instead of comparing against
        // a boss from an earlier run.
        curBossAI = null;                           //Boss死亡通知时判断用

        battleSceneState = EBattleState.FORMATIONS;            //开始摆放阶段

        // Runs after the state is FORMATIONS, so heroes already in heroList, such as those reused
        // on Restart, play their birth.
        AllHeroBorn();
    }


    public void Restart()
    {
        // Set before StopLevel on purpose. StopLevel only changes FIGHTING to END, so the
        // restarted level stays in FORMATIONS.
        battleSceneState = EBattleState.FORMATIONS;
        EffectPoolManager.StopAllEffect();
        StopLevel();
        waveSpawn.Reset();
        // Every current monster is cleared and returned to the pool before the towers and heroes
        // are reset.
        DestroyAllEnmey();

        //重新整理arm 把hero中装的arm放到 activelist中，并状态清理
        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            if (ctrl.myHero != null)
            {
                // ClearHero refunds the hero's cost through ChangeRes, but InitWaveData below
                // resets heroRes to the wave's startRes, so the refund does not carry into the new
                // run.
                ClearHero(ctrl);
            }
            ctrl.InitTower();
        }

        InitWaveData();
        WaveRecord.Init(Main.waveID);
        // The loop runs backwards because DestroyMonster removes the actor from heroList. Only the
        // exact type HeroAI goes to the preload list. Summons, the NPC and any subclass of HeroAI
        // are pooled through DestroyMonster instead.
        for (int i = heroList.Count - 1; i >= 0; i--)
        {
            ActorAIBase actor = heroList[i];
            actor.Clear();

            if (typeof(HeroAI) == actor.GetType())
            {
                MoveHeroToPreload(actor);
            }
            else
            {
                DestroyMonster(actor);
            }
        }

        //重建Npc对象和，不用判断是否呗删除，替换或移动到预加载列表
        CreateNpc(levelInfo.npcMark);

        foreach (EndPointAI endPoint in endPointList)
        {
            endPoint.Init(endPoint.actorInfo.myId);           //Init时会处理关生命变化
        }
        if (boxManager != null)
        {
            // Releases the boxes spawned in the previous run. BoxManager rebuilds them from
            // battleTime during the next fight.
            boxManager.Release();       //箱子不特意创建队列
        }
        BattleTipsMgr.instance.HideNumTipObjects();

        // Interactive objects are re-initialised from their mark ids to undo any state changed
        // during the last run.
        for (int i = 0; i < levelInfo.interactiveList.Count; i++)
        {
            InteractiveMark iMark = levelInfo.interactiveList[i];
            InteractiveAI iAI = iMark.GetComponentInChildren<InteractiveAI>();
            if (iAI != null)
            {
                iAI.Init(iMark.id);
            }
        }

        AutoSendHeroToBattle.Init(Main.waveID);
        BubblingMgr.GetInstance().StopShowBubbling();
        LevelTowerHero.Init(true);
        // Goes through the normal start path again: panels, guide checks, spawner start and
        // FORMATIONS.
        StartLevel();
    }

    public void StopLevel()
    {
        // Only a battle in progress is moved to END. INIT, FORMATIONS and PREPARING are left as
        // they were.
        if (battleSceneState == EBattleState.FIGHTING)
        {
            battleSceneState = EBattleState.END;
        }

        ResetCastSkillEffects();
        isPlayBossDieEffect = 0;

        // Turns off any boss-death slow motion and resets the speed multiplier, because coroutines
        // stopped below could otherwise leave the game slowed.
        Main.SetGameSlow(false, BOSS_DIE_SLOW_SCALE);
        Main.SetGameSpeed(1);
        StopAllCoroutines();
    }

    public void InitWaveData()
    {
        // Does nothing when no wave template is loaded, so the earlier values of resources and
        // mana stay.
        if (waveData != null)
        {
            //关卡初始资源加载，读取服务初始化时加载的
            heroRes = waveData.startRes;
            curMana = waveData.startMana;
            maxMana = waveData.manaCap;

            //初始化每4秒恢复资源用时间累计
            manaRecverTimer = 0.0f;

            //初始化倍数恢复法力数据等   时间段解析
            speedUpManaRecover = RestoreMpVODataCenter.GetTemplateVO(waveData.waveID, false);
            speedUpManaRecverTimer = 0.0f;
        }
    }
    /// <summary>
    /// 判断是不是自己第一次打新秘境
    /// 打第二波以后的波数才可以判断，第一波有新手引导没有秘境顿悟
    /// </summary>
    public void JudgeFirstPlay()
    {
        // Wave 100001 always counts as a first play. Any other wave counts only when it is the
        // player's furthest wave and the stored flag is not yet 1. The flag is a single key not
        // tied to a wave, so once it has been set, later calls return false for every wave.
        if (Main.waveID == 100001)
        {
            isFirstPlay = true;
            return;
        }

        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave == Main.waveID)
        {
            isFirstPlay = PlayerPrefs.GetInt("IsNewNormalWavePlayed", -1) != 1;
            if (isFirstPlay == true)
            {
                PlayerPrefs.SetInt("IsNewNormalWavePlayed", 1);
            }
        }
        else
        {
            isFirstPlay = false;
        }
    }

    public override void PreLoadMonsters()
    {
        // Each listed monster is built, initialised and then pooled straight away, so the first
        // real spawn of that id dequeues a ready object through CreateEnemy.
        List<int> idList = waveSpawn.GetMonsterIDs();
        for (int i = 0; i < idList.Count; ++i)
        {
            int monsterId = idList[i];
            MonsterAI monster = CreateEnemy(monsterId) as MonsterAI;
            monster.Init(monsterId);
            DestroyMonster(monster);        //生成耗时和占用内存在此一起解决
        }
    }

    public override void PreLoadNewGuideHeros()
    {                          
        //预加载剧情结束后要自动出的英雄
        foreach (GMTemplateVO vo in GMTemplateVODataCenter.instance.array)
        {
            // Only guide entries for this wave that auto-enter a hero and are marked isTemporary
            // == 1 are preloaded, with role key 0.
            if (vo.wave == Main.waveID && vo.heroAutoEnterBattleType > 0 && vo.isTemporary == 1 )
            {                
                PreloadHero(0, vo.itemID);                
            }
        }
    }

    /// <summary>
    /// 入场队伍首次需要预加载的英雄对象
    /// </summary>
    /// <returns>执行成功返回true，没有执行，塔未初始化，返回false</returns>
    public override bool PreLoadInHeros(bool force)
    {
        // When LevelTowerHero.Init reports false, nothing is preloaded and the method returns
        // false.
        if (LevelTowerHero.Init(force))
        {
            // Number of objects still missing from the four-object target. For example, 1 active
            // hero and 1 preloaded hero leave 4 - (1 + 1) = 2 to create. Zero or less skips both
            // loops.
            int createCount = PRELOAD_HERO_COUNT - (heroList.Count + preloadList.Count);
            if (Main.IsInClubPveBattle())
            {
                List<ClubHeroHelpInfo> allHeros = ClubBattleDataCenter.GetCastleHeroList(-1);
                int heroIndex = 0;
                int heroListCount = allHeros.Count;
                // The loop stops when enough heroes are created or the candidate list runs out. A
                // candidate that PreloadHero rejects as a duplicate or unknown id does not use up
                // a slot.
                while (createCount > 0)
                {
                    if (heroIndex >= heroListCount)
                    {
                        break;
                    }

                    if (PreloadHero(allHeros[heroIndex].rolekey, (int)allHeros[heroIndex].heroDetailed.heroId))
                    {
                        createCount--;
                    }
                    heroIndex++;
                }
            }
            else
            {
                // Outside club battles the candidates are the free tower heroes, all created with
                // the player's own role key.
                List<TowerHeroData> allHeros = LevelTowerHero.freeHeroList;
                int heroIndex = 0;
                int heroListCount = allHeros.Count;
                while (createCount > 0)
                {
                    if (heroIndex >= heroListCount)
                    {
                        break;
                    }

                    if (PreloadHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, allHeros[heroIndex].heroTemp.heroID))
                    {
                        createCount--;
                    }
                    heroIndex++;
                }
            }
            return true;
        }
        return false;
    }
    /// <summary> 循环利用Hero对象 </summary>
    private bool PreloadHero(long roleKey, int heroID)
    {
        // Refuses any id that already has an active HeroAI or a preloaded object, so at most one
        // object per hero id is kept ready.
        foreach (ActorAIBase actor in heroList)
        {
            HeroAI curHero = actor as HeroAI;
            if (curHero != null && heroID == curHero.heroTemp.heroID)
            {
                return false;
            }
        }

        if (GetHeroFromPreload(heroID) != null)
        {
            return false;
        }        
        HeroTemplateVO heroTemp = StaticDataCenter.GetHeroTemplate(heroID);
        if( heroTemp == null)
            return false;
        // Created inactive, so CreateHero parks the object in the preload list instead of
        // heroList.
        HeroAI heroAI = CreateHero(heroTemp, false);
        heroAI.Init(roleKey, heroID);
        return true;
    }
    
    private void CheckBeginnersGuide()
    {
        // Runs the enter-scene auto-send, then any pending opening dialog, the enter-battle dialog
        // and the guide events, in that order.
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, EmAutoSendHeroToBattleType.EnterScene, 0);
        
        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg);
            // The pending opening dialog is consumed once by setting it to -1, so a Restart does
            // not play it again.
            DialogueLogic.waveOpenDlg = -1;
        }
        TryOpenDialog(Main.waveID, EmDialogueType.enterBattleDlg, 0);
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterInstance, Main.waveID);
        if (BeginnersGuideLogic.isFirstPurpleHeroGuideEnable)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 45);
        }
    }

    public void AutoStartBattale()
    {
        // Update counts this down once per FORMATIONS frame. When it reaches 0, it presses Fight
        // on the posted panel and closes that panel.
        autoStartBattle = 5;
    }

    public void AllHeroBorn()
    {
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroAI heroAI = heroList[i] as HeroAI;
            if (heroAI != null)
            {
                // Only HeroAI entries play a birth. The NPC and summons in heroList do not.
                heroAI.StartBorn();
            }
        }
    }
    //鼠标做等待处理
    public void StartPrepare()
    {
        // Valid only from FORMATIONS. PREPARING then waits in Update until asset loading finishes
        // before StartBattle runs.
        if (battleSceneState == EBattleState.FORMATIONS)
        {
            battleSceneState = EBattleState.PREPARING;
            battlePanel.StartBattleEffect();
            if (UIBattleDynamicPanel.instance != null)
            {
                UIBattleDynamicPanel.instance.HideSpawnCD();
            }
        }
        else
        {
            Debug.LogError("StartPrepare() is called when battleSceneState != EBattleState.FORMATIONS");
        }
    }
    //大招喊话阶段
    public static bool CanCastSkill()
    {
        // Outside a battle, skills are never blocked. Inside one, they are allowed only while
        // fighting and not during another skill's screen effect.
        if (instance == null)
            return true;

        if (battleSceneState == EBattleState.FIGHTING && inCastSkillScreenEffect == false)
            return true;

        return false;
    }

    public void StartBattle()
    {
        // Sets FIGHTING first, so the IsFighting checks in ResetSkillUI and RemoveHeroSkill behave
        // as in combat during the calls below.
        battleSceneState = EBattleState.FIGHTING;

        //播放战斗开始的音效
        AudioMgr.PlaySound(27);
        //播放进入战斗的bgm背景音乐
        AudioMgr.PlayBackGround(levelData.soundID2);

        // All counters are reset before the wave's total spawn count is read, so a restarted
        // battle counts from zero.
        enemyKilledNum = 0;
        enemyDiedNum = 0;
        totalMonsterNum = 0;                       //怪物死亡为0 ，总出现数据部分
        enemySpawnedNum = 0;

        if (waveData != null)
        {
            totalMonsterNum = waveSpawn.totalSpawnCount;               //总个数
            battlePanel.ShowFightPanel(waveData.endHP, waveData.manaCap, waveData.startMana, waveSpawn.totalSpawnTime);
            // Converted through GetTime and compared directly with battleTime in UpdateLimitTime.
            // The countdown is shown only when a limit exists.
            limitTime = StaticDataCenter.GetTime(waveData.time);
            if (limitTime > 0)
            {
                battlePanel.ShowCountDownTime(0, limitTime);
            }
        }

        battleTime = 0;                       //战斗时间	，秒为单位
        // Records the start timestamp. WinLose later subtracts it to get the real time spent,
        // which ignores game speed and slow motion.
        battleUnscaledTime = Time.unscaledTime;
        //刷小怪开始
        waveSpawn.StartWave();

        //刷新队长们的状态
        ActorStartBattle();

        TowerCtrl.ClearSelectTower();       //避免建筑选取没隐藏，开战隐藏

        BubblingMgr.GetInstance().StartShowBubbling(BubbleDialogueOpenEvent.StartBattle, Main.waveID);

        TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg, -1);

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.StartBattle, Main.waveID);
    }

    /// <summary>
    /// Starts every interactive object, every active monster, every active member of heroList and
    /// every end point, then turns on the level's trigger marks, which UnloadHeroNpcAssets turns
    /// off again.
    /// </summary>
    private void ActorStartBattle()
    {
        foreach (InteractiveMark intMark in levelInfo.interactiveList)
        {
            InteractiveAI intAI = intMark.GetComponentInChildren<InteractiveAI>();
            if (intAI != null)
            {
                intAI.StartBattle();
            }
        }

        for (int i = 0; i < monsterList.Count; i++)
        {
            MonsterAI monAI = monsterList[i] as MonsterAI;
            if (monAI != null && monAI.gameObject.activeInHierarchy)
            {
                monAI.StartBattle();
            }
        }

        // The skill bar is rebuilt from skillAIHeroList before the heroes enter battle.
        ResetSkillUI();
        //刷新小队员备战状态
        for (int i = 0; i < heroList.Count; i++)
        {
            //经同意，不要闪烁了
            if (heroList[i] != null && heroList[i].gameObject.activeInHierarchy)
            {
                heroList[i].StartBattle();
            }
        }
        foreach (EndPointAI endPoint in endPointList)
        {
            endPoint.StartBattle();
        }
        foreach (TriggerMark tgMark in levelInfo.triggerMarkList)
        {
            tgMark.gameObject.SetActive(true);
        }
    }

    //增加或减少资源，首次增加不需要playball
    public bool ChangeRes(int value)
    {
        // Applies the change first and undoes it if the result is negative. For example, heroRes
        // 30 with value -50 gives -20, which is rolled back to 30 and returns false with no UI
        // refresh. Gains always succeed.
        heroRes += value;                       //修改战斗所需的资源

        if (heroRes < 0)
        {
            heroRes -= value;         //切回去
            return false;
        }
        else
        {
            BattleInfo.RefreshRes();
            BattleOperation.RefreshLevelUp();

            if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleResourcesChanged, heroRes);
            }
        }
        return true;
    }

    public void RefreshTowerShow()
    {
        // Rechecks which heroes can be sent before every tower redraws its display.
        LevelTowerHero.CheckCanSendInHero();

        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            if (ctrl != null)
            {
                ctrl.UpdateTowerShow();
            }
        }
    }

    public HeroAI CreateHero(HeroTemplateVO heroVO, bool active = true)
    {
        // Reuses a preloaded object for this hero id when there is one. Otherwise it builds a new
        // GameObject with a 100x200x100 collider centred 100 units up, so the box rests on the
        // pivot.
        HeroAI heroAI = GetHeroFromPreload(heroVO.heroID, active) as HeroAI;
        if (heroAI == null)
        {
            GameObject heroObj = new GameObject();
            if (heroObj.GetComponent<BoxCollider>() == null)
            {
                BoxCollider bCollider = heroObj.AddComponent<BoxCollider>();
                bCollider.size = new Vector3(100f, 200f, 100f);
                bCollider.center = new Vector3(0, 100f, 0);
            }
            heroAI = heroObj.AddComponent<HeroAI>();
            // The hero id and a fresh createIndex make the name, so two heroes with the same id
            // still get different names.
            heroAI.SetName(heroVO.heroID, ++createIndex);
            heroAI.isCampHero = true;
            heroObj.layer = LayerMask.NameToLayer("Hero");
        }
        // Active heroes join heroList and are shown. Inactive ones go straight to the preload list
        // for later reuse.
        if (active == true)
        {
            heroList.Add(heroAI);
            heroAI.gameObject.SetActive(true);
        }
        else
        {
            MoveHeroToPreload(heroAI);
        }
        return heroAI;
    }

    public bool CreateHero(TowerCtrl tower, long roleKey, int heroID)
    {
        // The template, the tower and the resources are checked before anything is created, so a
        // failure leaves resources and the tower unchanged.
        HeroTemplateVO heroDataTmp = StaticDataCenter.GetHeroTemplate(heroID);
        if (heroDataTmp == null)
        {
            return false;
        }

        if (tower == null)
        {
            return false;
        }
        else
        {
            //检查资源是否足够
            if (heroRes < heroDataTmp.buildRes)
            {
                Debug.LogError("资源不足");
                return false;
            }

            HeroAI heroAI = CreateHero(heroDataTmp);
            if (heroAI != null)
            {
                //控制装配的建筑的层级
                tower.gameObject.layer = LayerMask.NameToLayer("Tower");
            //将装配好后的英雄挂在建筑上,为什么英雄要装在塔的位置
                tower.myHero = heroAI;
                // Parenting to the tower and resetting the local scale and position place the hero
                // exactly on the tower slot.
                heroAI.transform.parent = tower.transform;
                heroAI.transform.localScale = Vector3.one;
                heroAI.transform.localPosition = Vector3.zero;

                // The hero is initialised before resources are charged. The earlier check makes
                // this ChangeRes call always succeed.
                heroAI.Init(roleKey, heroID);
                ChangeRes(-heroDataTmp.buildRes);
                //如果是大战斗 播个音
                if (IsFormationOrFighting())
                {
                    AudioMgr.PlaySound(heroAI.heroSkillTemp.chusheng);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
    }

    void RemoveHero(HeroAI heroAI)
    {
        if (heroAI == null)
        {
            Debug.LogError("RemoveHero heroAI = null");
            return;
        }

        // The skill slot is dropped first, then the hero is parked in the preload list and removed
        // from heroList.
        RemoveHeroSkill(heroAI.skillAI as SkillAIHero);
        MoveHeroToPreload(heroAI);
        heroList.Remove(heroAI);
        // The pool is trimmed only when more than 10 objects exist in total or at least 2 are
        // preloaded. For example, 2 preloaded and 3 active heroes trim one. At most the oldest
        // single entry is removed per call.
        if (preloadList.Count + heroList.Count <= 10 && preloadList.Count < 2)
        {
            return;
        }
        heroAI = preloadList[0] as HeroAI;
        if (heroAI != null)
        {
            heroAI.Release();
        }
        Destroy(preloadList[0].gameObject);
        preloadList.RemoveAt(0);

        // The trimmed object's assets are unloaded straight away after it is destroyed.
        Resources.UnloadUnusedAssets();
    }

    public void CreateEndPoint(EndPointMark mark)
    {
        if (mark == null)
        {
            return;
        }
        EndPointAI endPointAI = null;
        // End points are looked up by mark id and come back active from the preload list, so
        // Restart and a half Release reuse them.
        endPointAI = GetHeroFromPreload(mark.id, true) as EndPointAI;

        if (endPointAI == null)
        {
            GameObject endObj = new GameObject();
            endObj.name = "EndPoint" + mark.id;
            endObj.layer = LayerMask.NameToLayer("Hero");
            if (endObj.GetComponent<BoxCollider>() == null)
            {
                BoxCollider bCollider = endObj.AddComponent<BoxCollider>();
                bCollider.size = new Vector3(100f, 200f, 100f);
                bCollider.center = new Vector3(0, 100f, 0);
            }

            endPointAI = endObj.AddComponent<EndPointAI>();
        }

        // Added to endPointList, which ObtainBox, FindClosestEndPoint and the battle start all
        // read.
        endPointList.Add(endPointAI);
        if (endPointAI != null)
        {
            endPointAI.transform.parent = mark.transform;
            endPointAI.transform.localScale = Vector3.one;
            endPointAI.transform.localPosition = Vector3.zero;
            endPointAI.transform.localRotation = Quaternion.identity;
            endPointAI.gameObject.SetActive(true);
            // The guard angle is taken from the mark's world Y rotation, so the art is oriented by
            // placing the mark in the scene.
            endPointAI.guardAngle = mark.transform.rotation.eulerAngles.y;
            endPointAI.Init(mark.id);
        }
    }

    public void CreateNpc(NpcMark npcMark)
    {
        if (npcMark == null)
        {
            return;
        }
        //更换NPC
        if (waveData.defenseModeNPC != 0)
        {
            npcMark.id = waveData.defenseModeNPC;
        }

        // A pooled NPC keeps its previous parent. Only a newly made object is parented under the
        // mark and put on the Hero layer.
        GameObject npcObj = RestoreGameObjectFromQueue(npcMark.id);
        if (npcObj == null)
        {
            MonsterTemplateVO monsterVo = MonsterTemplateVODataCenter.GetTemplateVO(npcMark.id, true);
            if (monsterVo != null)
            {
                npcObj = new GameObject();
                npcObj.transform.parent = npcMark.transform;
                npcObj.transform.localScale = Vector3.one;
                npcObj.layer = LayerMask.NameToLayer("Hero");
            }
        }
        // A reused object carrying another AI component has that component destroyed and an NpcAI
        // added in its place.
        npcAI = npcObj.GetComponent<NpcAI>();
        if (npcAI == null)
        {
            ActorAIBase actor = npcObj.GetComponent<ActorAIBase>();
            if (actor != null)
            {
                Destroy(actor);
            }
            npcAI = npcObj.AddComponent<NpcAI>();
        }

        if (npcAI != null)
        {
            npcObj.name = "NPC_" + npcMark.id;
            npcAI.isNpc = true;
            npcAI.isCampHero = true;
            npcAI.transform.localPosition = Vector3.zero;
            npcAI.guardAngle = npcMark.transform.rotation.eulerAngles.y;
            npcAI.InitPath(npcMark.pathID);
            npcAI.Init(npcMark.id);

            // The NPC joins heroList, so the hero-side loops such as skill freezing and WinLose
            // include it.
            heroList.Add(npcAI);
        }
    }

    public void CreateSummon(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth, ActorAIBase summoner)
    {
        // The effect's attribute field holds the monster id to summon.
        int monsterId = skillEffectTempVO.attribute;
        // A hero-side summoner gets a SummonAI ally. Only the exact type MonsterAI spawns an enemy
        // at the summoner's path distance. Any other summoner is logged and ignored.
        if (summoner.isCampHero)
        {
            SummonAI summonAI = CreateSummon(monsterId) as SummonAI;
            summonAI.SetName(monsterId, ++createIndex);
            summonAI.InitSummonData(skillEffectTempVO, posBirth, summoner);
            summonAI.Init(monsterId);

            // Counted in the summon's report so the battle record includes summons.
            summonAI.reportMonster.monsterCount++;
        }
        else if (typeof(MonsterAI) == summoner.GetType())
        {
            MonsterAI summonAI = summoner as MonsterAI;
            // The new monster joins the path closest to the birth point at the summoner's distance
            // along it, so it walks on from where it was summoned.
            int pathId = PathfindingCenter.GetClosestPathId(summonAI.curPathDistance, posBirth);
            MonsterAI newAI = CreateMonster(monsterId, pathId, summonAI.curPathDistance, posBirth);
            newAI.SetName(monsterId, ++createIndex);
            newAI.summoner = summonAI;
            // HangUp effects start the summoned monster in the Hang state instead of walking.
            if (skillEffectTempVO.type == (int)EffectType.HangUp)
            {
                newAI.ChangeState(ActorStatus.Hang);
            }

        }
        else
        {
            Debug.LogError("CreateSummon Error: hero try to create monster. Summoner=" + summoner.name);
        }
    }

    public MonsterAI CreateMonster(int monsterId, int pathID, float pathDist, Vector3 posBirth, int birthTime = 0)
    {
        // An unknown id returns null before anything is created. Callers must check for it.
        MonsterTemplateVO templateVO = StaticDataCenter.GetMonsterTemplate(monsterId);
        if (templateVO == null)
        {
            return null;
        }

        MonsterAI monster = CreateEnemy(monsterId) as MonsterAI;
        monster.InitPath(pathID, pathDist, posBirth);
        monster.Init(monsterId, birthTime);

        // Each spawn updates both the per-monster report count and the spawned total, then
        // triggers the monster-specific dialog and auto-send checks.
        monster.reportMonster.monsterCount++;
        enemySpawnedNum++;

        TryOpenDialog(Main.waveID, EmDialogueType.battlingDlg, monsterId);
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, EmAutoSendHeroToBattleType.CreateMonster, monsterId);

        return monster;
    }

    public GameObject RestoreGameObjectFromQueue(int id)
    {
        // Returns a reactivated pooled object, or null when nothing is queued for the id, so
        // callers build a fresh one.
        if (monsterObjectQueue.ContainsKey(id) && monsterObjectQueue[id].Count > 0)
        {
            GameObject result = monsterObjectQueue[id].Dequeue();
            result.SetActive(true);
            return result;
        }
        return null;
    }

    public void BackupGameObjectToQueue(int id, GameObject go)
    {
        // The queue for an id is created on first use. Backing up the same object twice would
        // queue it twice, which RemoveMonster avoids by checking list membership.
        if (monsterObjectQueue.ContainsKey(id) == false)
        {
            Queue<GameObject> queue = new Queue<GameObject>();
            monsterObjectQueue.Add(id, queue);
        }
        monsterObjectQueue[id].Enqueue(go);
    }

    public ActorAIBase CreateSummon(int monsterId)
    {
        LevelInfo levelInfo = LevelInfo.GetInstance();
        // New summon objects are placed under the level root on the Hero layer so they act as
        // heroes.
        GameObject monsterObj = RestoreGameObjectFromQueue(monsterId);
        if (monsterObj == null)
        {
            monsterObj = new GameObject();
            monsterObj.transform.parent = levelInfo.transform;
            monsterObj.transform.localScale = Vector3.one;
            monsterObj.layer = LayerMask.NameToLayer("Hero");
        }
        SummonAI summonAI = monsterObj.GetComponent<SummonAI>();
        if (summonAI == null)
        {
            ActorAIBase actor = monsterObj.GetComponent<ActorAIBase>();
            if (actor != null)
            {
                Destroy(actor);
            }
            summonAI = monsterObj.AddComponent<SummonAI>();
        }
        summonAI.SetName(monsterId, ++createIndex);
        summonAI.isCampHero = true;
        // Summons join the hero side through the singleton's list.
        instance.heroList.Add(summonAI);
        return summonAI;
    }

    public ActorAIBase CreateEnemy(int monsterId)
    {
        LevelInfo levelInfo = LevelInfo.GetInstance();
        // New enemies go under the level's enemy root on the Enemy layer. Pooled ones keep their
        // earlier parent.
        GameObject monsterObj = RestoreGameObjectFromQueue(monsterId);
        if (monsterObj == null)
        {
            monsterObj = new GameObject();
            monsterObj.transform.parent = levelInfo.enemyRoot;
            monsterObj.transform.localScale = Vector3.one;
            monsterObj.layer = LayerMask.NameToLayer("Enemy");
        }
        MonsterAI monAI = monsterObj.GetComponent<MonsterAI>();

        if (monAI == null)
        {
            ActorAIBase actor = monsterObj.GetComponent<ActorAIBase>();
            if (actor != null)
            {
                Destroy(actor);
            }
            monAI = monsterObj.AddComponent<MonsterAI>();
        }

        monAI.SetName(monsterId, ++createIndex);
        monAI.isCampHero = false;
        // Every created enemy is added to monsterList, including the throwaway copies from
        // PreLoadMonsters.
        instance.monsterList.Add(monAI);
        return monAI;
    }

    public static void DestroyMonster(ActorAIBase actorAI)
    {
        if (actorAI == null)
        {
            return;
        }
        // The object is hidden first. RemoveMonster then pools it only if it was in a list.
        actorAI.gameObject.SetActive(false);
        RemoveMonster(actorAI);
    }

    public static void RemoveMonster(ActorAIBase actorAI)
    {
        // The pool key is read from actorInfo.myId, so the actor must have been initialised. The
        // side is chosen by isCampHero, which ChangeTeam may have flipped.
        int id = actorAI.actorInfo.myId;
        if (actorAI.isCampHero)
        {
            // An actor that is not in its side's list is not queued, so a second destroy of the
            // same actor adds no duplicate to the pool.
            if (instance.heroList.Contains(actorAI) == false)
            {
                return;
            }
            instance.heroList.Remove(actorAI);

        }
        else
        {
            if (instance.monsterList.Contains(actorAI) == false)
            {
                return;
            }
            instance.monsterList.Remove(actorAI);
        }

        instance.BackupGameObjectToQueue(id, actorAI.gameObject);
    }

    public static bool IsInitializing()
    {
        // All phase queries return false when no battle manager exists.
        if (instance == null)
            return false;

        return battleSceneState == EBattleState.INIT;
    }

    public static bool IsFormationOrFighting()
    {
        if (instance == null)
            return false;

        return (battleSceneState == EBattleState.FORMATIONS)
            || (battleSceneState == EBattleState.FIGHTING);
    }

    public static bool IsFormation()
    {
        if (instance == null)
            return false;

        return (battleSceneState == EBattleState.FORMATIONS);
    }

    public static bool IsFighting()
    {
        if (instance == null)
            return false;

        return (battleSceneState == EBattleState.FIGHTING);
    }

    public static bool IsEnd()
    {
        if (instance == null)
            return false;

        return (battleSceneState == EBattleState.END);
    }

    public void SendHero(TowerCtrl ctrl, long roleKey, int heroID)
    {
        CreateHero(ctrl, roleKey, heroID);
    }
    /// <summary>
    /// Refunds the build cost, plus one upgrade cost when the hero has levelled. For example,
    /// buildRes 50 and lvupRes 30 on a levelled hero give back 80. The hero is then pooled and the
    /// tower is emptied.
    /// </summary>
    public void ClearHero(TowerCtrl ctrl)
    {
        if (ctrl != null && ctrl.myHero != null)
        {
            //会把每次升级获得的资源累加，因此现在处理方法是移除时资源加上每次升级的加过的资源,升到最高级再拆除会把拆除的退回去，拆除掉就没有了额
            if (ctrl.myHero.isLevelUp)
                ChangeRes(ctrl.myHero.heroTemp.lvupRes);

            ChangeRes(ctrl.myHero.heroTemp.buildRes);
            RemoveHero(ctrl.myHero);
            ctrl.RemoveHero();
        }
    }
    GameObject CheckIfHasEnemy(int id)
    {
        // Returns the first monster whose template id matches, or null. Every entry is cast to
        // MonsterAI by the foreach.
        foreach (MonsterAI enemy in monsterList)
        {
            if (enemy.enemyTemp.monsterID == id)
            {
                return enemy.gameObject;
            }
        }
        return null;
    }

    public static void ShowEndPointHurtEffect()
    {
        // The blood overlay panel is opened on first use and its Animation is cached for later
        // hits.
        if (bloodPanel == null || bloodPanelAni == null)
        {
            UIPanelCtrlBase panelCtrl = UIPanelManagerLocal.instance.OpenPanel("Battle/BloodPackage");
            if (panelCtrl != null)
            {
                bloodPanel = panelCtrl.gameObject;
                bloodPanelAni = bloodPanel.GetComponentInChildren<Animation>();
            }
        }

        if (bloodPanelAni != null)
        {
            if (!bloodPanel.activeInHierarchy)
            {
                bloodPanel.SetActive(true);
            }
            // StopAll restarts the animation from the start on every hit, even while it is still
            // playing.
            bloodPanelAni.Play(PlayMode.StopAll);
        }
    }

    public static EndPointAI FindClosestEndPoint(Vector3 pos)
    {
        EndPointAI closeEndPoint = null;
        float closestDist = 0;
        // Compares squared distances, which gives the same ordering as real distances. For
        // example, end points at 3 and 4 units give 9 and 16, so the first is chosen. Returns null
        // when there are no end points.
        foreach (EndPointAI endPoint in instance.endPointList)
        {
            float dist = Vector3.SqrMagnitude(endPoint.transform.position - pos);
            if (closeEndPoint == null || closestDist > dist)
            {
                closeEndPoint = endPoint;
                closestDist = dist;
            }
        }
        return closeEndPoint;
    }
    //杀死怪物，显示资源，状态数据
    public static void EnemyKilled(Vector3 enemyPos, MonsterTemplateVO enemyTemp)
    {
        // Both counters rise together here. The level panel gets the new kill count, and mana or
        // money balls appear only for positive rewards.
        instance.enemyDiedNum++;            //所有死亡的
        instance.enemyKilledNum++;          //杀死单位的

        if (UIBattleLevelPanel.instance != null)
        {
            UIBattleLevelPanel.instance.SetEnemykilled(enemyPos, (int)instance.enemyKilledNum);
        }
        if (enemyTemp.killMana > 0)
        {
            ShowManaBall(enemyPos, enemyTemp.killMana);
        }
        if (enemyTemp.killRes > 0 && BattleInfo.instance != null)
        {
            BattleInfo.instance.ShowMoneyBall(enemyPos, enemyTemp.killRes);
        }
    }

    public static void NPCDead(NpcAI npcai)
    {
        // Any NPC death ends the battle as a loss.
        instance.WinLose(false);                      //保卫Npc模式，npc死亡认为是守卫失败了
    }

    //清除所有的怪
    void DestroyAllEnmey()
    {
        // Always takes index 0, because DestroyMonster removes that entry from monsterList, and
        // the loop ends when the list is empty.
        while (monsterList.Count > 0)
        {
            MonsterAI value = (MonsterAI)monsterList[0];
            value.Clear();
            DestroyMonster(value);
        }
    }

    void DeactiveAllEnmey()
    {
        foreach (MonsterAI enemy in monsterList)
        {
            // Monsters stay visible but stop running their AI once the battle is over.
            enemy.canUpdate = false;       //结束了，停止机器思考行为	
        }
    }

    public static void CheckEnemyDieWinLose(MonsterAI monster)
    {
        // Nothing happens once the battle has ended. It is a win when spawning is complete and no
        // monster is left, or when the dying monster is the marked boss in a wave with isBossToWin
        // == 1.
        if (battleSceneState == EBattleState.END)
        {
            return;
        }
        if (instance.waveSpawn.isCompleted && instance.monsterList.Count == 0)           //怪刷新完毕并且一个不剩
        {
            instance.WinLose(true);
        }
        else if (curBossAI == monster && waveData.isBossToWin == 1)      //杀死最后一个标记BOSS	
        {
            instance.WinLose(true);
        }
    }


    public void WinLose(bool isWin)
    {
        // END and the result are set before StopLevel, which leaves END as it is, so repeated end
        // checks are skipped from here on.
        battleSceneState = EBattleState.END;
        isBattleWin = isWin;
        //战斗停止了，停所有对象的行为音效的播放
        StopLevel();
        DeactiveAllEnmey();
        if (isWin)
        {
            AudioMgr.PlaySound(18);
        }
        else
        {
            AudioMgr.PlaySound(35);
            //策划需求；怪物的BUB显示要与英雄保卫失败时同步
            foreach (ActorAIBase mon in monsterList)
            {
                mon.WinLose(true);
            }
        }

        // Every hero-side actor, including the NPC and summons, gets the result.
        foreach (ActorAIBase actor in heroList)
        {
            actor.WinLose(isWin);
        }

        // Turns the stored start timestamp into elapsed unscaled seconds. This must happen before
        // SendBattleRecord reads it.
        battleUnscaledTime = Time.unscaledTime - battleUnscaledTime;
        SendBattleRecord();						   //生成战报报警，客户端本地生成战报到服务器端，然服务器端判断，用来做奖杯奖励		
    }

    void SendBattleRecord()
    {
        // Wave 100001 ends with the guide reward message instead of a normal report.
        if (Main.waveID == 100001)
        {
            WarGCHandler.GC_War_End(BeginnersGuideLogic.GetNewbeWaveRewards());
            return;
        }

        if (waveData != null)
        {
            //对战斗战报的发送数据
            switch (Main.gameMode)
            {
                case EBattleGameMode.NORMAL:
                case EBattleGameMode.BOSS_HP:
                    WaveRecord.BattleEnd(battleTime, battleUnscaledTime, (int)EndPointAI.heart);
                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;
                case EBattleGameMode.NPC:
                    WaveRecord.BattleEnd(battleTime, battleUnscaledTime, npcAI.actorInfo.hpPer10000);
                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;
                case EBattleGameMode.DAILY_SILVER:
                case EBattleGameMode.DAILY_EXP:
                    WarDailyGCHandler.CG_WarDaily_End_Kill();
                    break;
                case EBattleGameMode.DAILY_BOSS:
                    WarDailyGCHandler.CG_WarDaily_End_Boss(curBossAI);
                    break;
                case EBattleGameMode.DAILY_NPC:
                    WarDailyGCHandler.CG_WarDaily_End_NPC(npcAI);
                    break;
            }
        }
    }

    public bool HeroLevelUp()
    {
        // Returns true when there is no selected, initialised hero, even though nothing happens.
        // False means only that resources were short.
        if (TowerCtrl.selectedTower == null ||
            (TowerCtrl.selectedTower.myHero == null) ||
            (TowerCtrl.selectedTower.myHero.isInited == false))	//其实这么判断应该是不需要的， 英雄对战上后创建对象
        {
            return true;
        }

        // The upgrade cost is charged first, and the level-up happens only if the charge
        // succeeded.
        if (ChangeRes(-TowerCtrl.selectedTower.myHero.heroTemp.lvupRes))
        {
            TowerCtrl.selectedTower.myHero.LevelUp();
            RefreshTowerShow();

            EffectController.PlayEffect(34, TowerCtrl.selectedTower.myHero, EffectPlayType.RELEASE);

            return true;
        }
        else
        {
            return false;
        }
    }


    public void OpenSelectTower(Vector3 curPosition, TowerCtrl tower)
    {
        // Formation uses the posted panel and fighting uses the battle panel. In any other phase
        // nothing is shown.
        if (IsFormation())
        {
            postedPanel.ShowSelectTower();
        }
        else if (IsFighting())
        {
            battlePanel.ShowSelectTower();
        }
    }
    public void HideSelectTower(TowerCtrl tower)
    {
        if (IsFormation())
        {
            postedPanel.HideSelectTower();
        }
        else if (IsFighting())
        {
            battlePanel.HideSelectTower();
        }
    }

    public static void ShowManaBall(Vector3 posFrom, int mana)
    {
        // Skipped outside a battle or before the battle panel exists.
        if (instance == null)
        {
            return;
        }
        if (battlePanel != null)
        {
            battlePanel.ShowEnergyBall(posFrom, mana);
        }
    }

    public static float CurrentMana()
    {
        // Returns 100 when no battle is running.
        if (instance == null)
        {
            return 100f;
        }

        return curMana;
    }

    public static void ChangeMana(int mana)
    {
        // Mana changes only while a battle panel exists. The raw value is converted through
        // GetMana and then clamped. For example, maxMana 100, curMana 95 and a converted +10 give
        // 100.
        if (battlePanel != null)
        {
            curMana += StaticDataCenter.GetMana(mana);	//改变当前总金额数
            if (curMana > maxMana)
            {
                curMana = maxMana;
            }
            if (curMana < 0)
            {
                curMana = 0;
            }
            battlePanel.ChangeSkillSlider((int)maxMana, (int)curMana);
        }
    }

    /// <summary>
    /// Hero skills for the skill bar, ordered by descending skillOrder. It is static, so Release
    /// must clear it.
    /// </summary>
    static List<SkillAIHero> skillAIHeroList = new List<SkillAIHero>();

    public void ResetSkillUI()
    {
        // Fills slots 0..n-1 in list order, then sends null to slot n so a slot freed by a removed
        // skill is emptied.
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            battlePanel.ChangeHeroSkillUI(i, skillAIHeroList[i]);
        }

        battlePanel.ChangeHeroSkillUI(skillAIHeroList.Count, null);
    }

    public void RemoveHeroSkill(SkillAIHero skillAIHero)
    {
        skillAIHeroList.Remove(skillAIHero);
        if (IsFighting())
        {
            ResetSkillUI();
        }
    }

    public void AddHeroSkill(SkillAIHero skillAIHero)
    {
        // Returns early if the same actor is met, and otherwise inserts before the first skill
        // with a lower order. For example, orders [5,3] plus a new 4 give [5,4,3]. Equal orders go
        // after the existing ones.
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            if (skillAIHero.myActor == skillAIHeroList[i].myActor)
            {
                return;
            }
            if (skillAIHero.skillOrder > skillAIHeroList[i].skillOrder)
            {
                skillAIHeroList.Insert(i, skillAIHero);
                if (IsFighting())
                {
                    ResetSkillUI();
                }
                return;
            }
        }
        skillAIHeroList.Add(skillAIHero);
        if (IsFighting())
        {
            ResetSkillUI();
        }
    }

    List<Transform> castSkillEffectList = new List<Transform>();

    public void SetCastSkillEffects(Transform trans)
    {
        // Highlights are recorded only while fighting, so ResetCastSkillEffects has nothing to
        // restore otherwise.
        if (battleSceneState != EBattleState.FIGHTING)
            return;

        // Moves the caster's whole hierarchy to the CastSkillPlayer layer so it can be drawn apart
        // from the black cover.
        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));

        castSkillEffectList.Add(trans);
    }

    public void ResetCastSkillEffects()
    {
        // Objects with EffectData go back to the Effect layer and all others to the Hero layer,
        // then the list is emptied.
        foreach (Transform trans in castSkillEffectList)
        {
            if (trans.GetComponent<EffectData>() != null)
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Effect"));
            }
            else
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Hero"));
            }
        }
        castSkillEffectList.Clear();
    }
    /// <summary>
    /// 释放技能时出现的效果
    /// </summary>
    /// <param name="myActor">释放招数的对象</param>
    /// <param name="show"></param>
    public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
    {
        //黑屏处理要在暂停处理前面，比如战斗中卡刷新的怪物，找目标会卡住
        battlePanel.ShowBlackCover(show);

        // This flag also freezes Update's fighting branch and makes CanCastSkill return false
        // until the effect ends.
        if (show)
        {
            inCastSkillScreenEffect = true;
        }
        else
        {
            inCastSkillScreenEffect = false;
        }

        if (show)
        {
            //创建出怪物显示
            SetCastSkillEffects(myActor.transform);
        }
        else
        {
            //怪物击杀效果会重新生成导致，比如鞭炮步枪，使用技能要清理掉
            ResetCastSkillEffects();
        }

        // Every initialised hero-side actor except the caster is paused, and resumed when the
        // effect ends.
        foreach (ActorAIBase actor in heroList)    		//把所有出兵的状态停住
        {
            if (actor != (ActorAIBase)myActor && actor.isInited)         				//技能承受的英雄放到施法者前面
            {
                if (show)
                {
                    actor.actorAnim.PauseAnimation();
                    actor.canUpdate = false;					//停止运行AI
                }
                else
                {
                    actor.actorAnim.ResumeAnimation();
                    actor.canUpdate = true;
                }
            }
        }

        // Every initialised monster is paused or resumed, with no exception for the caster.
        foreach (ActorAIBase monster in monsterList)    		//把所有出兵的状态停住
        {
            if (!monster.isInited)						//是否完成了初始化
            {
                continue;
            }
            if (show)
            {
                monster.actorAnim.PauseAnimation();
                monster.canUpdate = false;					//停止运行AI	
            }
            else
            {
                monster.actorAnim.ResumeAnimation();
                monster.canUpdate = true;
            }
        }
    }


    public static bool ShowBossInfo(bool isBorn)
    {
        // Searches only when no boss is set or the current one is dead. The first living boss in
        // monsterList becomes current and fills the boss bar. If none is found, the bar is hidden.
        // It returns false whenever the current boss is still alive.
        if (curBossAI == null || !curBossAI.IsAlive())
        {
            //检查所有怪物看是否还有需要标记的BOSS
            foreach (MonsterAI monster in instance.monsterList)
            {
                if (monster.isBoss && monster.IsAlive())
                {
                    curBossAI = monster;
                    battlePanel.levelPanel.InitBossInfo(curBossAI.enemyTemp.hp, curBossAI.enemyTemp.blood, curBossAI.enemyTemp.nameID, curBossAI.enemyTemp.pictureID, isBorn);
                    return true;
                }
            }
            battlePanel.levelPanel.HideBossInfo();                        //隐藏血条
        }
        return false;
    }

    public static void BossDie(MonsterAI bossAI)
    {
        // A boss that was not picked up as current is adopted here, so its death is still handled
        // below.
        if (curBossAI == null)				//非怪物刷新列表中出现的BOSS，在刷新完成后检查
        {
            curBossAI = bossAI;
        }

        if (curBossAI == bossAI)                     	//Boss挂了，自动查找一下其他的Boss
        {
            // If another living boss exists, it takes over the bar and the wave continues.
            if (ShowBossInfo(false))
            {
                return;				//找到新的，任务还没完，等下一个死亡
            }

            // In a boss-to-win wave with no boss left, spawning stops and every living monster is
            // set to zero HP and the Die state.
            if (battleSceneState == EBattleState.FIGHTING && waveData.isBossToWin == 1)		//没找到，且属于杀死BOSS胜利模式
            {
                instance.waveSpawn.StopWave();			            //终止刷怪
                foreach (MonsterAI monster in instance.monsterList)
                {
                    if (monster.IsAlive())
                    {
                        monster.actorInfo.curHp = 0;
                        monster.ChangeState(ActorStatus.Die);
                    }
                }
            }
        }
    }

    public static void BossDieEffect(bool active)
    {
        // Counts overlapping boss-death effects. Slow motion starts when the count reaches 1 and
        // ends at 0. For example, two overlapping effects go 1, 2, 1, 0, and slow motion turns off
        // only at 0. A negative count is reset to 0 before it is raised.
        if (battleSceneState != EBattleState.FIGHTING)
            return;

            if (active)
            {
                if(isPlayBossDieEffect < 0)
                {
                    isPlayBossDieEffect = 0;
                }
                isPlayBossDieEffect++;
            }
            else if(isPlayBossDieEffect > 0)
            {
                isPlayBossDieEffect--;
            }

            if(isPlayBossDieEffect == 1 || isPlayBossDieEffect == 0)
            {
                Main.SetGameSlow(isPlayBossDieEffect > 0, BOSS_DIE_SLOW_SCALE);
            }
    }

    void Update()
    {
        // FORMATIONS draws the path preview and runs the auto-start countdown. PREPARING waits for
        // assets. FIGHTING advances the battle unless a skill screen effect is playing.
        if (battleSceneState == EBattleState.FORMATIONS)
        {
            PathfindingCenter.UpdateShowPathLine();
            if (autoStartBattle > 0)
            {
                autoStartBattle--;
                if (autoStartBattle == 0)
                {
                    UIBattlePostedPanel.instance.Fight();
                    UIPanelManagerLocal.instance.ClosePanel("Battle/UIBattlePostedPanel");
                }
            }
        }
        else if (battleSceneState == EBattleState.PREPARING)
        {
            // The battle starts on the first frame after the loader reports that all queued assets
            // are loaded.
            if (AssetBundleLoader.IsLoadAssetOver())
            {
                StartBattle();
            }
        }
        else if (battleSceneState == EBattleState.FIGHTING && inCastSkillScreenEffect == false)
        {
            battleCounter++;
            
            battleTime += Time.deltaTime;            //战斗时间	
            
            waveSpawn.UpdateWave(Time.deltaTime);
            if (boxManager != null)
            {
                boxManager.UpdateBoxGeneration(battleTime);
            }

            // Auto-send checks run every sixth fighting frame, not every frame.
            if (battleCounter % 6 == 0)
            {
                UpdateAutoSendHero();
            }

            UpdateLimitTime();
            UpdateManaRecover();

            // In BOSS_HP mode, defenseModeNPC works as a health threshold in ten-thousandths. For
            // example, 3000 wins once the boss drops below 30 percent health.
            if (Main.gameMode == EBattleGameMode.BOSS_HP && curBossAI != null && curBossAI.actorInfo.hpPer10000 < waveData.defenseModeNPC)
            {
                WinLose(true);
            }
        }
    }

    void UpdateAutoSendHero()
    {
        // int.MinValue means no distance check point is set, so only the time-based auto-send
        // runs.
        if (AutoSendHeroToBattle.enemyEndDistCheckPoint != int.MinValue)
        {
            if (IsMonsterCloseToEnd(AutoSendHeroToBattle.enemyEndDistCheckPoint))
            {
                AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 
                    EmAutoSendHeroToBattleType.EnemyCloseToEn, 0);
            }
        }

        // Battle time is passed in whole milliseconds.
        AutoSendHeroToBattle.TryAutoSendHeroToBattleByTime(EmAutoSendHeroToBattleType.TimeCountdown, (int)(battleTime * 1000));
    }

    void UpdateLimitTime()
    {
        // When the limit runs out, DAILY_SILVER, DAILY_EXP and DAILY_BOSS count it as a win and
        // every other mode as a loss. The countdown display is refreshed every frame while a limit
        // exists.
        if (limitTime > 0)
        {
            if (limitTime <= battleTime)
            {
                if (Main.gameMode == EBattleGameMode.DAILY_SILVER || Main.gameMode == EBattleGameMode.DAILY_EXP || Main.gameMode == EBattleGameMode.DAILY_BOSS)
                {
                    WinLose(true);
                }
                else
                {
                    WinLose(false);
                }
            }
            battlePanel.ShowCountDownTime(battleTime, limitTime);
        }
    }

    /// <summary>
    /// The boosted rate applies while triggerTime &lt; t &lt;= triggerTime + lastTime in
    /// milliseconds. For example, 10000 and 5000 give a boost from 10 s to 15 s. During the window
    /// the normal timer does not advance. Both timers reset to 0 when they fire, so any overshoot
    /// is dropped.
    /// </summary>
    void UpdateManaRecover()
    {
        bool isDone = false;
        if (speedUpManaRecover != null)
        {
            float curServerTime = battleTime * 1000.0f;
            if (speedUpManaRecover.triggerTime < curServerTime && ((curServerTime - speedUpManaRecover.triggerTime) <= speedUpManaRecover.lastTime))
            {
                isDone = true;

                speedUpManaRecverTimer += Time.deltaTime;
                if ((speedUpManaRecverTimer * 1000.0f) >= speedUpManaRecover.highRestMpInterval)
                {
                    ChangeMana(speedUpManaRecover.highRestMpNum);
                    speedUpManaRecverTimer = 0;
                }
            }
        }

        if (isDone == false)
        {
            if (waveData != null && waveData.norRestMpNum > 0)
            {
                manaRecverTimer += Time.deltaTime;
                if ((manaRecverTimer * 1000.0f) >= waveData.norRestMpInterval)
                {
                    ChangeMana(waveData.norRestMpNum);
                    manaRecverTimer = 0;
                }
            }
        }
    }

    /// <summary>
    /// During formation this acts like the fight button. During the battle it spawns the next
    /// monsters at once and pays a reward per monster.
    /// </summary>
    public void SpawnEnemyClicked(Vector3 clickPos)
    {
        if (IsFormation())
        {
            postedPanel.onFightBtnClick();
        }
        else
        {
            int spawnEnemyNum = waveSpawn.SpawnNow();			//现在只有触底终止有资源奖励
            // The reward is in thousandths per monster. For example, 5 monsters with
            // nextWaveReward 2000 give 5*2000/1000 = 10, and the integer division truncates.
            int resValue = spawnEnemyNum * StaticDataCenter.GetConstVO().nextWaveReward / 1000;
            ChangeRes(resValue);            
            RefreshTowerShow();

            if (BattleTipsMgr.instance != null)
            {
                BattleTipsMgr.instance.ShowResource(clickPos, resValue);
            }
        }
    }

    public static void ChangeTeam(ActorAIBase actor, bool change)
    {
        // change true moves an actor to the side opposite its type, and change false moves it back
        // to its own side. For example, a MonsterAI in monsterList moves only when change is true,
        // and a non-monster there moves only when change is false. The HP bar is hidden, the
        // target is dropped and a living actor gets AssaultBack.
        MonsterAI monster = actor as MonsterAI;
        bool isMonster = (monster != null) ? true : false;
        if (instance.monsterList.Contains(actor))		//怪物队伍中 ，切换到英雄队伍
        {
            if ((isMonster == true && change == true) || (isMonster == false && change == false))
            {
                instance.monsterList.Remove(actor);
                HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
                actor.isCampHero = true;
                actor.RemoveAttackTarget();
                if (actor.IsAlive())
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
                actor.UpdateHpSlider();
                instance.heroList.Add(actor);
            }
        }
        else if (instance.heroList.Contains(actor))	//英雄队伍，切换到怪物队伍中
        {
            if ((isMonster == true && change == false) || (isMonster == false && change == true))
            {
                instance.heroList.Remove(actor);
                HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
                actor.isCampHero = false;
                actor.RemoveAttackTarget();
                if (actor.IsAlive())
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
                actor.UpdateHpSlider();
                instance.monsterList.Add(actor);
            }
        }
    }

    public static List<ActorAIBase> GetMonsterList() { return instance.monsterList; }
    public static List<ActorAIBase> GetHeroList() { return instance.heroList; }
    /// <summary>
    /// True if any monster has less remaining path than dist, meaning it is close to the end.
    /// Entries are cast to MonsterAI.
    /// </summary>
    public static bool IsMonsterCloseToEnd(int dist)
    {
        foreach (MonsterAI mai in instance.monsterList)
        {
            if (mai != null && mai.RemainPathDistance() < dist)
            {
                return true;
            }
        }
        return false;
    }

    public void ObtainBox(BoxAI box)
    {
        // Only the first end point receives box effects. Positive values heal it, and zero or
        // negative values go to PlayOnHurt unchanged.
        if (endPointList.Count <= 0)
        {
            return;
        }

        if (box.boxTemp.value > 0)
        {
            endPointList[0].PlayOnCure(box.boxTemp.value);
        }
        else
        {
            endPointList[0].PlayOnHurt(box.boxTemp.value);
        }
    }

    private WaveDialogueTemplateVO waveDialogueTmpl = null;
    private int[] monsterDialogArray = null;
    private EmDialogueType dlgType = EmDialogueType.none;

    /// <summary>
    /// The dialog id stays 0 when nothing matches. DialogueLogic decides whether an id is playable,
    /// and dlgType is recorded only when a dialog actually starts, for OnDialoguePlayEnd to read.
    /// </summary>
    public bool TryOpenDialog(int waveID, EmDialogueType dialogType, int monsterID)
    {
        CacheDialogueData(waveID);
        if (waveDialogueTmpl == null)
        {
            return false;
        }

        int dlgID = 0;
        if (dialogType == EmDialogueType.startBattleDlg)
        {
            dlgID = waveDialogueTmpl.warBegan;
        }
        else if (dialogType == EmDialogueType.battleWinDlg)
        {
            dlgID = waveDialogueTmpl.warEnd;
        }
        else if (dialogType == EmDialogueType.enterBattleDlg)
        {
            dlgID = waveDialogueTmpl.enterWar;
        }
        else if (dialogType == EmDialogueType.battlingDlg && monsterDialogArray != null)
        {
            // The array holds pairs of monster id and dialog id, so the loop steps by 2 and uses
            // the first pair that matches.
            for (int i = 0; i < monsterDialogArray.Length; i += 2)
            {
                if (monsterDialogArray[i] == monsterID)
                {
                    dlgID = monsterDialogArray[i + 1];
                    break;
                }
            }
        }

        if(DialogueLogic.PlayDialog(dlgID, true, OnDialoguePlayEnd))
        {
            dlgType = dialogType;
            return true;
        }
        return false;
    }

    private int cachedWaveID;
    
    private void CacheDialogueData(int waveID)
    {
        // Parsing runs once per wave id. Later calls for the same wave reuse the cached template
        // and array.
        if (cachedWaveID == waveID)
        {
            return;
        }
        cachedWaveID = waveID;

        waveDialogueTmpl = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        if (waveDialogueTmpl == null)
        {
            return;
        }

        if(string.IsNullOrEmpty(waveDialogueTmpl.waring) == false)
        {
            // Parses "monster,dialog|monster,dialog" digit by digit. For example, "1001,5|1002,6"
            // gives [1001,5,1002,6]. The first comma switches from the first number to the second,
            // and a segment with no comma leaves the dialog id at -1.
            string[] monstersDlg = waveDialogueTmpl.waring.Split('|');
            int index = 0;
            monsterDialogArray = new int[monstersDlg.Length * 2];
            foreach(string dStr in monstersDlg)
            {
                int t1 = 0, t2 = -1;
                foreach(char c in dStr)
                {
                    if(c == ',' && t2 < 0)
                    {
                        t2 = 0;
                    }
                    else if (t2 < 0)
                    {
                        t1 = t1 * 10 + c - '0';
                    }
                    else
                    {
                        t2 = t2 * 10 + c - '0';
                    }
                }
                monsterDialogArray[index] = t1;
                monsterDialogArray[index + 1] = t2;
                index += 2;
            }
        }
        else
        {
            monsterDialogArray = null;
        }
    }

    public void OnDialoguePlayEnd()//剧情对话播放完的回调
    {
        // Only the end of the win dialog leads to the settlement screen. All panels are cleared
        // first, and the stored result message is handed over and then dropped.
        if(dlgType == EmDialogueType.battleWinDlg)
        {
            UIPanelManagerLocal.instance.ClearPanel();
            UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
            BattleFieldDataCenter.battleJieSuanMsg = null;
        }
    }

    /// <summary> 查找塔建筑里场上没有英雄的槽 </summary>
    public static TowerMark GetFirstEmptyTowerMark()
    {
        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            // Towers with a negative towerID are never returned as empty slots.
            if (ctrl.towerID < 0)
            {
                continue;
            }
            if (ctrl.myHero == null)
            {
                return ctrl.mark;
            }
        }
        return null;
    }
    /// <summary>
    /// 查找塔建筑里英雄可以升级的槽
    /// </summary>
    public static TowerMark GetFirstCanLevelUpTowerMark()
    {
        foreach (TowerCtrl ctrl in towerCtrlList)
        {
            // Returns the first tower whose hero reports that it can level up, in tower list
            // order.
            if (ctrl.myHero != null && ctrl.myHero.CanLevelUp())
            {
                return ctrl.mark;
            }
        }
        return null;
    }

    public override void Release(bool half = false)
    {
        // Static references to panels, templates and the blood overlay are cleared so the next
        // level does not use stale objects, and the phase becomes NONE.
        base.Release(half);
        skillAIHeroList.Clear();
        battlePanel = null;
        postedPanel = null;
        waveData = null;
        levelData = null;
        bloodPanel = null;
        bloodPanelAni = null;
        battleSceneState = EBattleState.NONE;

        LevelTowerHero.Release();
        UnloadMonstersAssets();
        UnloadPreloadHeroRes();

        // A half release keeps HeroAI and EndPointAI objects in the preload list for reuse, and
        // releases the other hero-side actors. A full release drops the asset reference counts and
        // destroys the end points.
        if (half)
        {
            //从列表移除并移动到预加载
            int i = 0;
            // The index advances only when nothing was removed, because RemoveAt shifts the later
            // entries down.
            while (i < heroList.Count)
            {
                HeroAI heroAi = heroList[i] as HeroAI;
                if (heroAi != null)
                {
                    MoveHeroToPreload(heroAi);
                    heroList.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }

            UnloadHeroNpcAssets();
            foreach (ActorAIBase endPointAI in endPointList)
            {
                MoveHeroToPreload(endPointAI);
            }
            endPointList.Clear();
        }
        else
        {
            foreach (string res in endPointResouces)
            {
                AssetBundleLoader.RemoveAssetRefCount(res);
            }
            //镰刀需要预加载的特效
            foreach (string res in commonEffectRes)
            {
                AssetBundleLoader.RemoveAssetRefCount(res);
            }

            UnloadHeroNpcAssets();
            UnloadEndPointAsset();
        }

        //最后清理掉缓冲对象，防止影响前面的内容输出
        EffectPoolManager.DestroyAllEffect();
    }
	
    /// <summary> 卸载英雄和NPC的资源 </summary>
    private void UnloadHeroNpcAssets()
    {   
		// Releases every remaining hero-side actor, empties heroList, turns off the trigger marks
		// that ActorStartBattle turned on, and forgets the NPC.
		foreach (ActorAIBase heroAi in heroList){
            heroAi.Release();        		
        }
        heroList.Clear();
        if (levelInfo != null)
        {
            foreach (TriggerMark tgMark in levelInfo.triggerMarkList)
            {
                tgMark.gameObject.SetActive(false);
            }
        }
        npcAI = null;
    }

    /// <summary> 卸掉防守中心点的资源 </summary>
    private void UnloadEndPointAsset()
    {
        // Each end point is released and its GameObject destroyed, so CreateEndPoint will build
        // new ones.
        foreach (EndPointAI endPointAi in endPointList)
        {
            endPointAi.Release();
            UnityEngine.Object.Destroy(endPointAi.gameObject);
        }
        endPointList.Clear();
    }

    /// <summary> 怪物对象队列和怪物AI队列的资源都一次性卸载 </summary>
    private void UnloadMonstersAssets()
    {
        // Every pooled actor in every queue is released and the static pool is emptied, then every
        // live monster is released and monsterList is cleared.
        foreach (Queue<GameObject> queue in monsterObjectQueue.Values)
        {
            if (queue != null)
            {
                while (queue.Count > 0)
                {
                    GameObject monsterObj = queue.Dequeue();
                    ActorAIBase monster = monsterObj.GetComponent<ActorAIBase>();
                    if (monster != null)
                    {
                        monster.Release();                        
                    }
                }
            }
        }
        monsterObjectQueue.Clear();

        foreach (ActorAIBase ai in monsterList)
        {
            ai.Release();
        }
        monsterList.Clear();
    }
    #endregion
}
