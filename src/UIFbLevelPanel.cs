/*
 * Drives the campaign level-map screen for three difficulties: normal, elite and nightmare.
 * Per-difficulty behaviour is delegated to the handler object held in curDifficultyHandler.
 * Opening turns a wave id into a chapter (wave / 10000) and a level (wave / 100), clamps it to the
 * player's progress in the chosen difficulty, and lays out three reusable FbLevelMap objects in a
 * ring as the previous, current and next chapter. Chapter paging, difficulty switching and data
 * callbacks reset visuals through BeforeChangeMap, reposition maps through ShowLeftRightMap, and
 * hand the current map to the handler's SetMap. Wave, level, chapter, difficulty and the panel
 * instance are static, so static helpers such as OpenWaveDetailPanel can reach them without an
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

using FB_CHAPTER_TEMPLATE_VO = FengBao_StaticData.BattleChapterTemplateVO;
using FengBao_StaticData;
/// <summary>
/// 新副本 关卡信息主界面
/// </summary>
public class UIFbLevelPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 关卡模式
    /// </summary>
    public const int DIFFICULTY_NORMAL = 1;
    public const int DIFFICULTY_ELITE = 2;
    public const int DIFFICULTY_NIGHTMARE = 3;
    /// <summary>
    /// Derived from curWaveID in _OnOpen. For example, wave 10203 gives level 102 and chapter 1.
    /// Paging changes only curChapterID.
    /// </summary>
    public static int curLevelID = 0;
    public static int curChapterID = 0;
    public static int curShowArrowWaveID;//显示箭头需要的数据
    /// <summary>
    /// Reset to -1 on every open before the open arguments are read.
    /// </summary>
    public static int curWaveID;
    
    public static int maxChapterID = 0;//最大开启章节ID,用来判断到底是否可以显示下一章节
    /// <summary>
    /// Static and only set when a third open argument is given, so it keeps its earlier value until
    /// OpenWaveDetailPanel clears it.
    /// </summary>
    private static bool showLevelDetailPanelOnOpen;

    public UIParticleEffect effectArrow;
    public UILabel lblName;//戰役名字
    public UILabel lblBattleNumber;//戰役章节
    public UIButton btnNextUnit;//下个关卡
    public UIButton btnPreUnit;//上个关卡
    /// <summary>
    /// Three maps are reused as a ring. curLevelMapIndex picks the centre one, and leftLevelMap and
    /// rightLevelMap pick its neighbours, wrapping around the ends.
    /// </summary>
    public FbLevelMap[] levelMaps = new FbLevelMap[3];
    public FbLevelChangeAnimation fbLevelAnimation;
    public GameObject awardGameObject;//精英关卡星数够了以后显示星数宝箱的地方
    public UILabel lableStarNumber;//星数宝箱上面的数量文本
    public UISlider sliderAwardOne;//进度条
    public UISlider sliderAwardTwo;
    public UISlider sliderAwardThree;
    public FbStarAwardBox[] awardBoxItems;
    public GameObject totalFightTimesObj;
    public UILabel labelTotalFightTimes;
    public UIButton btnBuyFightTimes;
    public GameObject emHelpBtnObj;
    public FbLevelMapCameraControl cameraControl;
    public FbLevelSwithDifficultyCtrl switchDifficultyCtrl;
    public UIParticleEffectList mapEffectList;
    
    private int showMaxWaveID;
    /// <summary>
    /// Static, so the difficulty survives between openings until _OnOpen or
    /// OnSelectedDifficultyChanged sets it again.
    /// </summary>
    private static EmFbDifficulty curDifficulty = EmFbDifficulty.Normal;
    private FbLevelDifficulyBaseHandler curDifficultyHandler;

    public static bool isNormal { get { return curDifficulty == EmFbDifficulty.Normal; } }
    public static bool isElite { get { return curDifficulty == EmFbDifficulty.Elite; } }
    public static bool isNightmare { get { return curDifficulty == EmFbDifficulty.Nightmare; } }

    private int _curLevelMapIndex;
    /// <summary>
    /// Wraps the index around 0..2: 3 becomes 0 and -1 becomes 2. The setter also publishes the new
    /// centre map through FbLevelMap.instance, so the static reference follows every chapter page
    /// turn.
    /// </summary>
    public int curLevelMapIndex {
        get {
            return _curLevelMapIndex;
        }
        set {
            if (value > 2) {
                _curLevelMapIndex = 0;
            } else if (value < 0 ) {
                _curLevelMapIndex = 2;
            } else {
                _curLevelMapIndex = value;
            }
            FbLevelMap.instance = curLevelMap;
        }
    }

    public FbLevelMap curLevelMap {
        get {
            return levelMaps[curLevelMapIndex];
        }
    }
    /// <summary>
    /// The neighbour to the left of index 0 is index 2, and the neighbour to the right of index 2
    /// is index 0, which completes the ring.
    /// </summary>
    public FbLevelMap leftLevelMap {
        get {
            if (curLevelMapIndex == 0) {
                return levelMaps[2];
            } else {
                return levelMaps[curLevelMapIndex - 1];
            }
        }
    }
    public FbLevelMap rightLevelMap {
        get {
            if (curLevelMapIndex == 2) {
                return levelMaps[0];
            } else {
                return levelMaps[curLevelMapIndex + 1];
            }
        }
    }

    /// <summary>
    /// There is one handler per difficulty, all created with the panel. _OnOpen calls Init on each,
    /// then stores one of them in curDifficultyHandler.
    /// </summary>
    private FbLevelDifficultyNormalHandle normalPage = new FbLevelDifficultyNormalHandle();
    private FbLevelDifficultyEliteHandle elitePage = new FbLevelDifficultyEliteHandle();
    private FbLevelDifficultyNightmareHandle nightmarePage = new FbLevelDifficultyNightmareHandle();
    
    private BattleLevelInfoVO levelInfoData;
    public FB_CHAPTER_TEMPLATE_VO chapterInfoData;

    /// <summary>
    /// Set in _OnOpen and cleared both in _OnClose and in ClearLogicRef. The static arrow helpers
    /// check it for null before use.
    /// </summary>
    public static UIFbLevelPanel instance;
    private int totalStarNum;

    public override void ClearLogicRef() {
        base.ClearLogicRef();
        instance = null;
    }

    /// <summary>
    /// Handlers and map resources are initialised first, because the level maps are created through
    /// FbLevelLoadResources when a slot is empty.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        curWaveID = - 1;// 重置下数据
        normalPage.Init(this);
        elitePage.Init(this);
        nightmarePage.Init(this);
        FbLevelLoadResources.Init(transform);

        instance = this;
        // Only empty slots get a newly loaded map, so maps survive reopening. The name suffix
        // tells the three instances apart.
        if (levelMaps[0] == null) {
            levelMaps[0] = FbLevelLoadResources.LoadLevelMap();
            levelMaps[0].name += " 0";
        }
        if (levelMaps[1] == null) {
            levelMaps[1] = FbLevelLoadResources.LoadLevelMap();
            levelMaps[1].name += " 1";
        }
        if (levelMaps[2] == null) {
            levelMaps[2] = FbLevelLoadResources.LoadLevelMap();
            levelMaps[2].name += " 2";
        }

        // Arguments are a wave id, then an optional arrow wave id, then an optional bool that
        // opens the wave detail panel once the map is ready.
        if (obj != null && obj.Length > 0) {
            curWaveID = (int)obj[0];//传入关卡数据
            if (obj.Length > 1) {
                curShowArrowWaveID = (int)obj[1];//关卡箭头数据
            }
            if (obj.Length > 2) {
                showLevelDetailPanelOnOpen = (bool)obj[2];
            }
            BattleNormalSetVO wave = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
            // An unknown wave id falls back to the player's furthest normal wave for both the
            // current and the arrow wave.
            if (wave == null) {
                curWaveID = curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                wave = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
            }
            if (EnumCollection.IsElite(wave)) {//精英
                curDifficulty = EmFbDifficulty.Elite;
                curDifficultyHandler = elitePage;

                // The highest opened elite chapter is the furthest elite wave divided by 10000;
                // for example, 30512 gives 3. The requested and arrow waves are then capped at
                // that furthest wave.
                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;

                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence) {//判断下数据是否是最大可开启的
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
                }
                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence) {//判断第几关显示箭头的数据是否是最大可开启的关卡
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
                }
            }
            else if (EnumCollection.IsNightmare(wave)) {
                curDifficulty = EmFbDifficulty.Nightmare;
                curDifficultyHandler = nightmarePage;

                // Nightmare uses maxHardWave in the same way that elite uses maxWaveEssence.
                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;

                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave) {//判断下数据是否是最大可开启的
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
                }
                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave) {//判断第几关显示箭头的数据是否是最大可开启的关卡
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
                }
            }
            else if (EnumCollection.IsBox(wave)) {
                curDifficulty = EmFbDifficulty.Normal;
                curDifficultyHandler = normalPage;

                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
                curLevelID = wave.levelID;
                // For a box wave, the current wave becomes the last wave in the box's level that
                // is below maxWave and passes IsNormalWithout, searching backwards from the end.
                // If none matches, the incoming id stays. The arrow then points at the chosen
                // wave.
                List<int> list = StaticDataCenter.GetBattleNormalsInLevel(curLevelID);
                if (list.Count > 0) {
                    for (int i = list.Count - 1; i > -1; i--) {
                        if (list[i] < RoleDataCenter.roleInfoData.roleWarBean.maxWave) {
                            BattleNormalSetVO wave2 = BattleNormalSetVODataCenter.GetTemplateVO(list[i], true);
                            if (wave2 != null && EnumCollection.IsNormalWithout(wave2)) {
                                curWaveID = list[i];
                                break;
                            }
                        }
                    }
                }
                curShowArrowWaveID = curWaveID;
            }
            else {
                curDifficulty = EmFbDifficulty.Normal;
                curDifficultyHandler = normalPage;

                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave) {//判断下数据是否是最大可开启的
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                }
                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave) {//判断第几关显示箭头的数据是否是最大可开启的关卡
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                }
            }
        }
        else {
            // With no arguments, the panel opens on normal difficulty at the player's furthest
            // normal wave.
            curWaveID = curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
            curDifficulty = EmFbDifficulty.Normal;
            curDifficultyHandler = normalPage;

            maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
        }
        // Passing true only hides the effects and leaves the wave values just computed untouched.
        BeforeChangeMap(true);
        cameraControl.Init();

        // The chapter and level must be derived before ShowLeftRightMap and the data callbacks,
        // which both read curChapterID.
        curLevelID = curWaveID / 100;
        curChapterID = curWaveID / 10000;

        switchDifficultyCtrl.Init(curDifficulty);

        cameraControl.EnableMapDrag(true);
        ShowLeftRightMap();
        fbLevelAnimation.PlayOpenAnimation();

        // SetBattleFieldInfo is registered for both battle-field info and new-function-open, so
        // either one rebuilds the current map.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetPlayerInfo, true); //玩家信息
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, SetBattleFieldInfo, true);

        cameraControl.EnabelControl();
    }
    
    protected override void _OnClose()
    {
        // The current map is ended before the callbacks are removed and the camera control is
        // disabled.
        curLevelMap.OpenLevelEnd();
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetPlayerInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, SetBattleFieldInfo);
        cameraControl.DisableControl();
    }

    protected override void _OnResume() {
        cameraControl.EnabelControl();
    }

    protected override void _OnPause() {
        cameraControl.DisableControl();
    }

    void OnDestroy() {
        FbLevelLoadResources.Clear();
    }

    /// <summary>
    /// Moves the shared arrow effect under the same parent as the target object, 50 units above it
    /// on y, then shows and plays it. Nothing happens without a live panel, an arrow or a target.
    /// </summary>
    public static void PlayArrowEffect(GameObject brotherObj) {
        if (instance != null && instance.effectArrow != null && brotherObj != null) {
            instance.effectArrow.SetLayerWidget(instance.lblName);
            instance.effectArrow.transform.parent = brotherObj.transform.parent;
            instance.effectArrow.transform.localPosition = new Vector3(brotherObj.transform.localPosition.x, brotherObj.transform.localPosition.y + 50, brotherObj.transform.localPosition.z);
            instance.effectArrow.gameObject.SetActive(true);
            instance.effectArrow.Play();
        }
    }
    /// <summary>
    /// Parents the arrow back under the panel at its origin before hiding it, so it does not stay
    /// attached to a map object.
    /// </summary>
    public static void HideArrowEffect() {
        if (instance != null && instance.effectArrow != null) {
            instance.effectArrow.transform.parent = instance.transform;
            instance.effectArrow.transform.localPosition = Vector3.zero;
            instance.effectArrow.gameObject.SetActive(false);
            instance.effectArrow.Stop(false);
        }
    }

    /// <summary>
    /// 切换关卡前的数据重置操作
    /// </summary>
    public void BeforeChangeMap(bool isOpenPanel = false) {
        HideArrowEffect();
        ShowLevelAwardBoxItemEffect(false);
        ShowEliteAlreadyFightTimes(false);
        emHelpBtnObj.gameObject.SetActive(false);
        if (isOpenPanel) {
            return;//不用重置，直接去OPEN那边读取curWaveID即可
        }
        if (isElite) {
            fbLevelAnimation.canOpen = true;
            maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
        }
        else if (isNightmare) {
            fbLevelAnimation.canOpen = true;
            maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
        }
        else {
            maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        }
    }

    /// <summary>
    /// Needs cameraControl to be initialised first. The current map sits at the centre view. A
    /// neighbour is opened on the adjacent chapter only if that chapter exists: chapter 1 has no
    /// left neighbour, and maxChapterID has no right one. A missing neighbour is parked far off at
    /// x = 10240.
    /// </summary>
    public void ShowLeftRightMap() {
        mapEffectList.Init(curChapterID - 1);
        mapEffectList.Play();

        // Chapters are 1-based, while effect lists and map views take a 0-based index, hence
        // curChapterID - 1.
        cameraControl.SetMapView(curChapterID - 1, curChapterID > 1, curChapterID < maxChapterID);
        cameraControl.ResetCameraPos();
        curLevelMap.transform.localPosition = cameraControl.curMapViewRect.center;
        if (curChapterID > 1) {
            leftLevelMap.transform.localPosition = cameraControl.leftMapViewRect.center;
        	leftLevelMap.Open(curChapterID - 1, curDifficulty);
        } else {
            leftLevelMap.transform.localPosition = new Vector3(10240, 0, 0);
        }

        if (curChapterID < maxChapterID) {
			rightLevelMap.transform.localPosition = cameraControl.rightMapViewRect.center;
        	rightLevelMap.Open(curChapterID + 1, curDifficulty);
        } else {
            rightLevelMap.transform.localPosition = new Vector3(10240, 0, 0);
        }
    }

    /// <summary>
    /// 数据到了
    /// </summary>
    /// <param name="paras"></param>
    public void SetBattleFieldInfo(params object[] paras)
    {
        if (!isUIActive) {
            return;
        }
        ClearData();
        curDifficultyHandler.SetMap(curLevelMap, curChapterID);

        OnOpenAnimationFinished();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    private void ClearData()
    {
        totalStarNum = 0;
    }

    /// <summary>
    /// 设置宝箱需要的星数
    /// </summary>
    /// <param name="starNum"></param>
    public void SetAwardBoxStarNumber(int starNum)
    {
        totalStarNum = starNum;
        sliderAwardOne.gameObject.SetActive((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 != 0 : levelInfoData.levelGiftSet1 != 0);
        sliderAwardTwo.gameObject.SetActive((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 != 0 : levelInfoData.levelGiftSet2 != 0);
        sliderAwardThree.gameObject.SetActive((isElite || isNightmare) ? chapterInfoData.chapterGiftSet3 != 0 : levelInfoData.levelGiftSet3 != 0);
        if (totalStarNum <= ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)) {
            sliderAwardOne.value = ((float)totalStarNum) / ((float)((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1));
            sliderAwardTwo.value = 0;
            sliderAwardThree.value = 0;
        }
        else if (totalStarNum <= ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2)) {
            sliderAwardOne.value = 1.0f;
            sliderAwardTwo.value = ((float)(totalStarNum - ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1))) / ((float)(((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2) - ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)));
            sliderAwardThree.value = 0;
        }
        else if (totalStarNum <= ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3)) {
            sliderAwardOne.value = 1.0f;
            sliderAwardTwo.value = 1.0f;
            sliderAwardThree.value = ((float)(totalStarNum - ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2))) / ((float)(((isElite || isNightmare) ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3) - ((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2)));
        }
        lableStarNumber.text = totalStarNum.ToString();
    }

    public void SetAwardBoxGift(List<GiftInfo> GiftInfoList)
    {
        bool isAwardOneGotten = false;//第一个宝箱是否已经领取过
        bool isAwardTwoGotten = false;//第二个宝箱是否已经领取过
        bool isAwardThreeGotten = false;//第三个宝箱是否已经领取过
        if (GiftInfoList != null) {
            foreach (var item in GiftInfoList) {
                if (item.giftId == (int)EmAwardLevel.ONE)
                    isAwardOneGotten = true;
                if (item.giftId == (int)EmAwardLevel.TWO)
                    isAwardTwoGotten = true;
                if (item.giftId == (int)EmAwardLevel.THREE)
                    isAwardThreeGotten = true;
            }
        }

        
        awardBoxItems[0].SetStarNumAndLevelID((isElite || isNightmare) ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1, 
                                              (isElite || isNightmare) ? chapterInfoData.levelID : levelInfoData.levelID, 
                                              EmAwardLevel.ONE, 
                                              totalStarNum, 
                                              isAwardOneGotten);
        awardBoxItems[1].SetStarNumAndLevelID((isElite || isNightmare) ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2,
                                              (isElite || isNightmare) ? chapterInfoData.levelID : levelInfoData.levelID, 
                                              EmAwardLevel.TWO,
                                              totalStarNum, 
                                              isAwardTwoGotten);
        awardBoxItems[2].SetStarNumAndLevelID((isElite || isNightmare) ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3,
                                              (isElite || isNightmare) ? chapterInfoData.levelID : levelInfoData.levelID,
                                              EmAwardLevel.THREE, 
                                              totalStarNum, 
                                              isAwardThreeGotten);
    }

    /// <summary>
    /// 显示3个宝箱的动画，在开场动画末尾显示
    /// </summary>
    public void PlayAwardBoxOpenEffect()
    {
        awardBoxItems[0].PlayOpenEffect();
        awardBoxItems[1].PlayOpenEffect();
        awardBoxItems[2].PlayOpenEffect();
    }

    /// <summary>
    /// Showing plays the can-get effect on each box, and hiding resets them. Null entries are
    /// skipped.
    /// </summary>
    public void ShowLevelAwardBoxItemEffect(bool show = true) {
        awardGameObject.SetActive(show);
        foreach (var item in awardBoxItems) {
            if (item != null) {
                if (show) {
                    item.PlayCanGetEffect();
                } else {
                    item.Reset();
                }
            }
        }
    }

    
    /// <summary>
    /// Remaining fights are the base count plus bought minus used; for example, 3 + 2 - 1 gives
    /// "4/3". The label is recomputed even when the object is hidden.
    /// </summary>
    public void ShowEliteAlreadyFightTimes(bool show) {
        totalFightTimesObj.gameObject.SetActive(show);
        int maxCount = StaticDataCenter.GetConstVO().eliteBattle;
        int leftTimes = maxCount + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        labelTotalFightTimes.text = string.Format("{0}/{1}", leftTimes, maxCount);
        btnBuyFightTimes.gameObject.SetActive(show);
    }


    public void OnEmHelpBtnClicked() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Nightmarebattle_help"));
    }
    void SetPlayerInfo(params object[] paras) {
        // Only elite and nightmare take chapter data from the player-info callback.
        if (isElite || isNightmare) {
            SetChapterServerInfo(paras);
        }
    }

    /// <summary>
    /// 把服务器那边的精英数据赋值过来
    /// </summary>
    public void SetChapterServerInfo(params object[] paras)
    {
        // Returns without changes if role or war data is not loaded yet. Otherwise the chapter
        // number and name labels are set from the chapter template for curChapterID.
        if (RoleDataCenter.roleInfoData == null ||
            RoleDataCenter.roleInfoData.roleWarBean == null)
        {
            return;
        }
        ClearData();
        
        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), GetChapterNumber(curChapterID));
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);
    }


    /// <summary>
    /// 改变当前关卡状态
    /// </summary>
    public void OnBtnNextUnitClicked()
    {
        // Page turns move curChapterID and the map ring index together by one step, so the centre
        // map stays tied to the shown chapter before the handler reacts.
        if (curChapterID >= maxChapterID) {//判断到底是不是最大章节了
            //已经最大章节了显示点击箭头显示提示
            curDifficultyHandler.ShowNextChapterTip();
            return;
        }
        ++curChapterID;
        ++curLevelMapIndex;
        curDifficultyHandler.OnNextBtnClicked();
    }

    /// <summary>
    /// 改变当前关卡状态
    /// </summary>
    public void OnBtnPreUnitClicked()
    {
        // At chapter 1 there is no earlier chapter, so nothing happens.
        if (curChapterID <= 1) {
            return;
        }
        --curChapterID;
        --curLevelMapIndex;
        curDifficultyHandler.OnPrevBtnClicked();
    }

    /// <summary>
    /// Choosing the current difficulty does nothing. When the player stands on the last opened
    /// chapter, the new difficulty's own limit is computed into a local variable; the static field
    /// is still updated later by BeforeChangeMap. If that limit is lower than the current chapter,
    /// the switch control is reset to the old difficulty, elite also shows its next-chapter tip,
    /// and nothing else changes.
    /// </summary>
    public void OnSelectedDifficultyChanged(EmFbDifficulty d) {
        if (curDifficulty == d) {
            return;
        }
        if (curChapterID == maxChapterID) {
            int maxChapterID = UIFbLevelPanel.maxChapterID;
            if (d == EmFbDifficulty.Elite) {
                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;
            } else if (d == EmFbDifficulty.Nightmare) {
                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;
            } else {
                maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
            }
            if (curChapterID > maxChapterID) {
                if (d == EmFbDifficulty.Elite) {
                    elitePage.ShowNextChapterTip();
                }
                switchDifficultyCtrl.Init(curDifficulty);
                return;
            }
        }
        // The difficulty is stored before BeforeChangeMap, which reads it to recompute
        // maxChapterID for the new mode.
        curDifficulty = d;
        BeforeChangeMap();
        cameraControl.Init();
        if (isNormal) {
            curDifficultyHandler = normalPage;
        } else if (isElite) {
            curDifficultyHandler = elitePage;
        } else {
            curDifficultyHandler = nightmarePage;
        }
        ShowLeftRightMap();
        curDifficultyHandler.SetMap(curLevelMap, curChapterID);
    }

    /// <summary>
    /// Maps 1 to 10 to their Chinese numerals for the chapter label; any other number gives an
    /// empty string.
    /// </summary>
    public static string GetChapterNumber(int number)
    {
        string text = string.Empty;
        switch (number)
        {
            case 1: text = "一"; break;
            case 2: text = "二"; break;
            case 3: text = "三"; break;
            case 4: text = "四"; break;
            case 5: text = "五"; break;
            case 6: text = "六"; break;
            case 7: text = "七"; break;
            case 8: text = "八"; break;
            case 9: text = "九"; break;
            case 10: text = "十"; break;
        }
        return text;
    }

    //动画播放结束函数
    public void OnOpenAnimationFinished() {
        curDifficultyHandler.OnOpenAnimationFinished();
        if (showLevelDetailPanelOnOpen == true) {
            OpenWaveDetailPanel();
        }
    }

    /// <summary>
    /// Static, so it reads the static wave and level. It clears the pending flag first, so the
    /// detail panel opens at most once per request. Normal difficulty opens the normal detail panel
    /// with the level and wave; the others open the special panel with the coop flag added.
    /// </summary>
    public static void OpenWaveDetailPanel() {
        showLevelDetailPanelOnOpen = false;
        BattleNormalSetVO waveVO = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
        bool isCoop = waveVO.gameMode == 4;//是否是2人合作
        if (isNormal)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", curLevelID, curWaveID);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/FbSpecialWaveDetailUIpanel", isCoop, curLevelID, curWaveID);
        }
    }

    //点击箭头弹出体力购买对话框
    public void OnStrengthClick() {
        // Opens the buy panel for the strength item, which becomes obj[0] in its _OnOpen.
        UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", StrengthEnergyBuyPanel.STRENGTH_ITEM_ID);
    }

    //返回 不弹出对话框
    public void OnClickBack() {
        CloseClick();
        Main.StartCityScene();
    }

    public void OnBtnCloseClicked() {
        CloseClick();
        UIPanelManagerLocal.instance.OpenPanel("City/MainCityUIPanel");
    }

    public void OnJYOrEMBuyFightTimesBtnClicked() {
        // Passes the difficulty as an int followed by 0 to the reset panel.
        UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", (int)curDifficulty, 0);
        
    }
}
