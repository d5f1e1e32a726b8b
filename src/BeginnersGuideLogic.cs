/*
 * Drives the beginner guide as a state machine over step templates: Init sorts every template by
 * group then step and cuts them into GuideGroups, OnGuideDataReceived restores the saved position
 * from the server message, and ProcessEvent feeds each game event in to open, show, pause or
 * finish steps. curGroup is the playing group; interruptRecoveryGroup, when set, takes priority,
 * so its steps play first and curGroup resumes afterwards. Forced groups (IDs below 8000) play
 * strictly in order and their progress is synced to the server. Other groups are keyed as 8000
 * plus a new-function ID and open when that function unlocks. Unlocked functions queue tips, which
 * block guide display while in the city. ProcessEvent does nothing until Init has run, and nothing
 * after OnLogout until the next guide data arrives.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using FengBao_StaticData;

public static class BeginnersGuideLogic
{
    public const bool ENABLE_LOG = false;
    public const string LOG_PREFIX = "[BeginnersGuide]";

    public const int MAX_GUIDE_WAVE_ID = 505;

    public const int NEWBE_WAVE1_ID = 100000;//新手关卡1的ID
    public const int NEWBE_WAVE2_ID = 100001;//新手关卡2的ID
    
    public static GuideGroup curGroup;//指导组为一个单位

    public static GuideGroup interruptRecoveryGroup;//引导中途被打断时，该变量保存之前被打断的引导组以备恢复
    public static bool isFirstPurpleHeroGuideEnable = false;//紫色英雄引导是否开启

    /// <summary>
    /// Mount points by ID, filled by RegisterMountPoint; GetMountPoint returns null for an ID not
    /// yet registered.
    /// </summary>
    static Dictionary<int, GuideMountPointCtrl> mountPointDict = new Dictionary<int, GuideMountPointCtrl>();

    public static GC_Load_Newguide_Msg guideData = null;


    /// <summary>
    /// Every step template, sorted by group then step; each GuideGroup's first, last and current
    /// indexes point into this list.
    /// </summary>
    public static List<BeginnersGuideTemplateVO> allGuideStepList = new List<BeginnersGuideTemplateVO>();
    public static Dictionary<int, GuideGroup> guideGroupDict = new Dictionary<int, GuideGroup>();//以指导组ID为关键字的现有指导组字典
    public static List<GuideGroup> forcedGuideGroupList = new List<GuideGroup>();//引导组正序排序表
    /// <summary>
    /// Unlocked functions whose tip is still to show; the head is the tip currently due, removed by
    /// OnNewFunctionTipFinished.
    /// </summary>
    public static Queue<NewFunctionTemplateVO> openedNewFunctionQueue = new Queue<NewFunctionTemplateVO>();
    /// <summary>
    /// A pointer whose mount point is not registered yet; RegisterMountPoint notifies it once that
    /// ID arrives and then clears it.
    /// </summary>
    public static GuidePointerCtrl waitingPointerCtrl = null;

    static bool isInited = false;
    /// <summary>
    /// Set when PauseGuide hides the panel, so the next ShowGuide reopens it straight away without
    /// a camera move.
    /// </summary>
    static bool isPaused = false;
    /// <summary>
    /// True while an automatic camera move runs; it blocks tips and guide display until the
    /// CameraAutoMoveFinished event clears it.
    /// </summary>
    static bool isMovingCamera = false;
    /// <summary>
    /// MoveCamera stores here the last function ID it tried and refuses that same ID on the next
    /// call.
    /// </summary>
    static int hasMovedCameraForFuncId = 0;	//处理只有一个建筑的新功能解锁的情况
    /// <summary>
    /// Set by OnLogout; ProcessEvent ignores all events until OnGuideDataReceived clears it.
    /// </summary>
    static bool hasLogout = false;

    /// <summary>
    /// Returned by IsBeginnersGuideFinished; set in OnGuideDataReceived and when the last forced
    /// group completes.
    /// </summary>
    static bool isAllFinished = false;

    // 检查冗余战斗结算的变量
    private static float latestAccountTime = 0;
    private static GC_War_End_Msg preAccountResult = null;
    // 检查重登导致引导重置的变量
    private static GC_Load_Newguide_Msg preGuideData = null;
    private static long preRoleKey = 0;

    private static bool hasShowSpecialPostHeroGuide = false;    //处理是否已经展示了特殊的神兵滞留引导

    public static void RegisterMountPoint(int id, GuideMountPointCtrl ctrl)
    {
        // The first control registered under an ID stays; later duplicates are ignored.
        if (!mountPointDict.ContainsKey(id))
        {
            mountPointDict.Add(id, ctrl);
            if (waitingPointerCtrl != null && waitingPointerCtrl.mountPointID == id)
            {
                // The waiting pointer is only notified while the guide panel exists, but it is
                // released either way.
                if (BeginnersGuidePanel.instance != null)
                {
                    waitingPointerCtrl.OnTargetMountPointRegistered();
                }
                waitingPointerCtrl = null;
            }
        }
    }

    public static void UnregisterMountPoint(int id)
    {
        if (mountPointDict.ContainsKey(id))
        {
            mountPointDict.Remove(id);
        }
        else
        {
            // Unregistering an unknown ID only logs a warning.
            Debug.LogWarning("MountPoint id = " + id + "is not registered");
        }
    }

    public static GuideMountPointCtrl GetMountPoint(int id)
    {
        if(mountPointDict.ContainsKey(id))
        {
            return mountPointDict[id];
        }
        else
        {
            return null;
        }
    }

    public static void Init()
    {
        // Guarded so the lists are built once; a second run would append the templates again and
        // Dictionary.Add would throw on the repeated group keys.
        if (isInited)
        {
            return;
        }

        allGuideStepList.AddRange(BeginnersGuideTemplateVODataCenter.instance.array);
        // Sorting by groupID then stepID makes each group's steps contiguous and puts every forced
        // group (ID below 8000) ahead of the rest, so a forced group's groupIndex equals its
        // position in forcedGuideGroupList.
        allGuideStepList.Sort(GuideTemplateCompare);

        GuideGroup group;
        int indexCount = 0;
        for (int i = 0; i < allGuideStepList.Count; i++)
        {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[i];

            group = new GuideGroup();
            group = new GuideGroup();
            group.groupID = tmpl.groupID;
            // groupIndex counts every group in sorted order, forced or not.
            group.groupIndex = indexCount++;
            group.firstStepIndex = i;
            group.curStepIndex = i;
            group.isNewbieForcedGuide = group.groupID < 8000;
            group.functionID = tmpl.functionID;

            // Scan to the first step of another group, then step back so i is this group's last
            // step and the outer i++ lands on the next group. E.g. sorted group IDs 1,1,1,2,2 give
            // group 1 steps 0..2 and group 2 steps 3..4.
            i++;
            for (; i < allGuideStepList.Count; i++)
            {
                if (allGuideStepList[i].groupID != group.groupID)
                {
                    break;
                }
            }
            i--;
            group.lastStepIndex = i;

            // After sorting each groupID forms a single run, so it is added only once.
            guideGroupDict.Add(group.groupID, group);

            if (group.isNewbieForcedGuide)
            {
                forcedGuideGroupList.Add(group);
            }
        }
        
        isInited = true;
    }

    //BeginnersGuideTemplateVO模板的比较方法
    public static int GuideTemplateCompare(BeginnersGuideTemplateVO d1, BeginnersGuideTemplateVO d2)
    {
        // Ascending by groupID, ties broken by stepID; equal pairs return 0.
        if (d1.groupID > d2.groupID)
        {
            return 1;
        }
        else if (d1.groupID == d2.groupID)
        {
            if (d1.stepID > d2.stepID)
            {
                return 1;
            }
            else if (d1.stepID == d2.stepID)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Called on each guide message, including after relogin: clears all runtime guide state, then
    /// works out where to resume from the saved group (step) and 1-based step (detailedStep).
    /// </summary>
    public static void OnGuideDataReceived(GC_Load_Newguide_Msg msg)
    {
        hasLogout = false;
        curGroup = null;
        interruptRecoveryGroup = null;
        isPaused = false;
        isMovingCamera = false;
        isFirstPurpleHeroGuideEnable = false;
        // Starts as finished; every early return below keeps that, and only the unfinished-wave
        // branch and a successful resume set it back to false.
        isAllFinished = true;
        hasMovedCameraForFuncId = 0;
        hasShowSpecialPostHeroGuide = false;
        openedNewFunctionQueue.Clear();

        guideData = msg;

        if (!isInited)
        {
            Init();
        }

        // Until the newbie waves are done, progress is reset to 0 so TryOpenGuide starts from the
        // first forced group.
        if (!IsNewbeWaveFinished())
        {
            guideData.step = 0;
            isAllFinished = false;
            return;
        }

        GuideGroup group;
        // A saved step with no matching group leaves no current group.
        if (!guideGroupDict.TryGetValue(guideData.step, out group))
        {
            return;
        }

        // Past the final step of the last forced group, nothing is left to resume.
        if (group.groupIndex == forcedGuideGroupList.Count - 1 
            && guideData.detailedStep >= group.stepCount + 1)
        {
            return;
        }

		// detailedStep is 1-based; 0 is read as the first step.
		if(guideData.detailedStep == 0)
        {
			guideData.detailedStep = 1;
		}

        // Template of the saved step itself; only a step with both stopGuideID and goOnID set
        // leads to a resume.
        BeginnersGuideTemplateVO lastStepTmpl = GetGuideTemplateVOByIndex(group.firstStepIndex + guideData.detailedStep - 1);
        if (lastStepTmpl == null || lastStepTmpl.stopGuideID == 0 || lastStepTmpl.goOnID == 0)
        {
            return;
        }

        // goOnID packs group and 1-based step as group*100+step: goOnID 1203 gives group 12 with
        // curStepIndex at firstStepIndex+2.
        GuideGroup goOnGroup = guideGroupDict[lastStepTmpl.goOnID / 100];
        goOnGroup.curStepIndex = goOnGroup.firstStepIndex + lastStepTmpl.goOnID % 100 - 1;
        curGroup = goOnGroup;
        // The stopGuideID group restarts from its first step as the interrupt group, so it plays
        // before the go-on group continues.
        interruptRecoveryGroup = guideGroupDict[lastStepTmpl.stopGuideID];
        interruptRecoveryGroup.curStepIndex = interruptRecoveryGroup.firstStepIndex;

        isAllFinished = false;
    }

    public static void SetCurGuideStatusOnSvr(int groupID, int stepID)
    {
    }

    // 对应原指导系统中的 CGGuideStepFinished
    public static void SaveCurGuideSatusToSvr()
    {
		// Only forced groups are recorded, and curGroup must be set. Writing guideData.step here
		// also moves the starting point TryOpenGuide uses for the next forced group.
		if(!curGroup.isNewbieForcedGuide)
        {
			return;
		}

        guideData.step = curGroup.groupID;
        guideData.detailedStep = curGroup.curStep;
        NewguideCGMessage.CG_Sync_Newguide(curGroup.groupID, guideData.detailedStep, true);
        TDDebug.LogNewGuide("发送 GroupId=" + curGroup.groupID + " Step=" + guideData.detailedStep, DebugLevel.Info);
    }

    /// <summary>
    /// Single entry for game events; arg's meaning depends on the event.
    /// </summary>
    public static void ProcessEvent(EmGuideEvent e, int arg = 0)
    {
        // Nothing happens before Init or after OnLogout.
        if (!isInited || hasLogout)
        {
            return;
        }

        // Function unlocks are queued first so their tips can take precedence over guide display.
        if (e == EmGuideEvent.NewFunctionOpened)
        {
            TryOpenNewFunction(e, arg);
        }

        if (curGroup == null)
        {
            TryOpenGuide(e, arg);

			// A newly opened group was already shown by TryOpenGuide, so the step and panel
			// handling below is skipped.
			if(curGroup != null)
            {
				return;
			}
        }

        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl != null)
        {
            // If the event is the current step's open event, show it; otherwise check whether it
            // finishes the step. BattleResourcesChanged opens once arg reaches openArgument, e.g.
            // openArgument 100 opens at 100 or 150; other events need arg equal to openArgument.
            if (tmpl.openEvent == (int)EmGuideEvent.BattleResourcesChanged && tmpl.openArgument <= arg && tmpl.openEvent == (int)e
                || tmpl.openEvent != (int)EmGuideEvent.BattleResourcesChanged && tmpl.openArgument == arg && tmpl.openEvent == (int)e)
            {
                ShowGuide();
            }
            else
            {
                TryFinishGuideStep(e, arg);
            }
        }

        // Events that free the screen retry pending tips and the guide; events that cover it pause
        // them. These retries pair with the blocking checks in ShowGuide and
        // ShowOpenNewFunctionTip.
        switch (e)
        {
            case EmGuideEvent.EnterCity:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.NewFunctionOpenTipFinished:
                ShowGuide();
                break;
            case EmGuideEvent.DialoguePlayStarted:
                PauseGuide();
                break;
            case EmGuideEvent.DialoguePlayFinished:
                ShowGuide();
                break;
            case EmGuideEvent.LevelUpNotePanelOpened:
                PauseGuide();
                PauseOpenNewFunctionTip();
                break;
            case EmGuideEvent.LevelUpNotePanelClosed:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.LoadingFinish:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.CameraAutoMoveFinished:
                // The move has ended; calling ShowOpenNewFunctionTip again now opens the tip
                // panel, because MoveCamera refuses the same function ID twice in a row.
                isMovingCamera = false;
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.BgDragTipAnimationFinished:
                ShowGuide();
                break;
            default:
                break;
        }
    }

    // 新功能紧急通知模块播放结束时回调
    public static void OnNewFunctionTipFinished()
    {
        // Removes the tip just shown; at least one tip must be queued, as Queue.Dequeue throws on
        // an empty queue.
        openedNewFunctionQueue.Dequeue();
        if (openedNewFunctionQueue.Count == 0)
        {
            // Only after the last tip does the guide get the chance to show again.
            ProcessEvent(EmGuideEvent.NewFunctionOpenTipFinished, 0);
            Debug.Log("All open function tip finished!!!");
            UIPanelManagerLocal.instance.ClosePanel("City/OpenNewFunctionPanel", false);
        }
        else
        {
            ShowOpenNewFunctionTip();
        }
    }

    public static void TryOpenNewFunction(EmGuideEvent e, int arg)
    {
        // arg is the new-function template ID.
        int templItemIndex = arg;

        // Function 41 is dropped once the hero fragment flag is set in PlayerPrefs.
        if (templItemIndex == 41 && IsHeroFragmentGuidePlayed())
        {
            return;
        }

        if (templItemIndex == 44)
        {
            isFirstPurpleHeroGuideEnable = true;
        }

        NewFunctionTemplateVO newFunctionTmpl = NewFunctionTemplateVODataCenter.GetTemplateVO(templItemIndex, false);
        if (newFunctionTmpl == null)
        {
            // Missing templates with IDs of 500 and up are not logged.
            if (arg < 500)//500以上的新功能属于临时功能，目前没有
                Debug.LogErrorFormat("NewFunctionTemplateVO id = {0} is not found", templItemIndex);

            return;
        }
        // isPrompt 1 queues an on-screen tip; any other value unlocks the button and building at
        // once, and only while the main city panel exists.
        if (newFunctionTmpl.isPrompt == 1)
        {
            openedNewFunctionQueue.Enqueue(newFunctionTmpl);
            ShowOpenNewFunctionTip();
        }
        else
        {
            if(MainCityUIPanel.instance != null)
            {
                MainCityUIPanel.instance.EnableFunctionBtn(templItemIndex, true, true);
                SceneUIPanel.instance.UnlockBuilding(templItemIndex);
            }
        }
    }

    // 新引导条件满足时回调
    public static void TryOpenGuide(EmGuideEvent e, int arg)
    {
        //如果引导组被中断了，不能开启强制引导
        if (interruptRecoveryGroup != null)
        {
            return;
        }

        //强制引导功能已引导完毕
        if (curGroup != null)
        {
            return;
        }

        GuideGroup group = null;
        // Picks the single forced group that may open next: the first when nothing is saved, else
        // the one after the saved group, relying on groupIndex matching its list position. An
        // unknown saved step leaves i at Count, so no forced group opens.
        int i = forcedGuideGroupList.Count;

        if (guideData.step == 0)
        {
            i = 0;
        }
        else
        {
            guideGroupDict.TryGetValue(guideData.step, out group);

            if (group != null)
            {
                i = group.groupIndex + 1;
            }
            group = null;
        }

        //先找强制引导
        if (i < forcedGuideGroupList.Count)
        {
            group = forcedGuideGroupList[i];

            // Only the group's first step decides whether it starts, so forced groups play
            // strictly in order.
            BeginnersGuideTemplateVO tmpl = allGuideStepList[group.firstStepIndex];
            if (CouldOpenGuide(tmpl, e, arg))
            {
                group.curStepIndex = group.firstStepIndex;
                SetCurGroup(group);
                ShowGuide();
            }
        }

        //强制引导没找到再找新手引导
        if (curGroup == null && e == EmGuideEvent.NewFunctionOpened)
        {
            // Non-forced groups are keyed 8000 plus the function ID: unlocking function 45 looks
            // for group 8045.
            int groupID = 8000 + arg;
            if (guideGroupDict.TryGetValue(groupID, out group))
            {
                group.curStepIndex = group.firstStepIndex;
                SetCurGroup(group);
                ShowGuide();
            }
        }
    }

    /// <summary>
    /// Advances the playing step when e is its finish event, then either shows the next step,
    /// closes the panel to wait for that step's open event, or, when the group is done, moves on to
    /// the next group.
    /// </summary>
    public static void TryFinishGuideStep(EmGuideEvent e, int arg)
    {
        if (curGroup == null)
        {
            return;
        }

        bool forwardStep = false;
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();

        bool isCurGuideFinished = false;
        { 
            // DragFinished ends any current step regardless of its finish event.
            if(e == EmGuideEvent.DragFinished)
            {
                isCurGuideFinished = true;
            }
            else if(tmpl.finishEvent == (int)e) 
            { 
                if (e == EmGuideEvent.BattleResourcesChanged)
                {
                    // Same threshold rule as opening: finishArgument 100 is met by arg 100 or
                    // more.
                    isCurGuideFinished = tmpl.finishArgument <= arg;
                }
                else
                {   
                    isCurGuideFinished = tmpl.finishArgument == arg;
                }
            }
        }
        
        if (isCurGuideFinished)
        {
            // While an interrupt group plays, only it advances; curGroup's index and server state
            // stay put.
            if (interruptRecoveryGroup != null)
            {
                interruptRecoveryGroup.curStepIndex++;
                forwardStep = true;
            }
            else
            {
                // DragFinished moves two steps, saving after each.
                if (e == EmGuideEvent.DragFinished)
                {
                    curGroup.curStepIndex++;
                    SaveCurGuideSatusToSvr();
                }

                curGroup.curStepIndex++;
                SaveCurGuideSatusToSvr();
                forwardStep = true;
            }
        }

        if (!forwardStep)
        {
            return;
        }
        else if (interruptRecoveryGroup != null)
        {
            // The interrupt group is done; clearing it makes GetCurGuideTemplate return curGroup's
            // step again, which is saved and shown.
            if (interruptRecoveryGroup.isFinished)
            {
                interruptRecoveryGroup = null;
                SaveCurGuideSatusToSvr();
                ShowGuide();
            }
            else
            {
                tmpl = GetCurGuideTemplate();
                // A next step that opens on CameraAutoMoveFinished is shown now; any other waits
                // with the panel closed until ProcessEvent sees its open event.
                if (tmpl.openEvent == (int)EmGuideEvent.CameraAutoMoveFinished)
                {
                    ShowGuide();
                }
                else
                {
                    CloseGuidePanel();
                }
            }
            return;
        }
        else if (!curGroup.isFinished)
        {
            tmpl = GetCurGuideTemplate();
            if (tmpl.openEvent == (int)EmGuideEvent.CameraAutoMoveFinished)
            {
                ShowGuide();
            }
            else
            {
                CloseGuidePanel();
            }
        }
        else
        {
            // Completing group 8045 clears the flag that unlocking function 44 set.
            if (curGroup.groupID == 8045)
            {
                isFirstPurpleHeroGuideEnable = false;
            }

            // Finishing the last forced group marks the whole beginner guide as done.
            if (curGroup.isNewbieForcedGuide && curGroup.groupIndex + 1 >= forcedGuideGroupList.Count)
            {
                isAllFinished = true;
            }

            curGroup = null;
            // curGroup is cleared first so TryOpenGuide may chain the next forced group; if none
            // opens, the panel closes.
            TryOpenGuide(EmGuideEvent.FinishGuide, guideData.step);
            if (curGroup == null)
            {
                CloseGuidePanel();
            }
        }
    }

    /// <summary>
    /// Shows the head tip only in the city and when no camera move, LevelUpNotePanel,
    /// FbSaoDangResultpanel or pending PvP switch is in the way; blocked calls are retried by later
    /// ProcessEvent events.
    /// </summary>
    public static void ShowOpenNewFunctionTip()
    {
        if (openedNewFunctionQueue.Count == 0)
        {
            return;
        }

        if (!Main.IsInCity())
        {
            return;
        }

        if (isMovingCamera)
        {
            return;
        }

        if (LevelUpNotePanel.isOpened)
        {
            return;
        }

        if (FbSaoDangResultpanel.isOpened)
        {
            return;
        }


        if(FbWaveDetailPanel.isGoingToPvpInPve)
        {
            return;
        }

        if (FbSpecialWaveDetailPanel.isGoingToPvpInPve)
        {
            return;
        }

        NewFunctionTemplateVO newFunctionTmpl = GetCurNewFunctionTip();
        // The first call for a function may start a camera move and wait; otherwise the tip panel
        // opens and the guide is paused behind it.
        if (MoveCamera(newFunctionTmpl.ID))
        {
            isMovingCamera = true;
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OpenNewFunctionPanel");
            PauseGuide();
        }
    }

    /// <summary>
    /// Displays the current step, interrupt group first, unless something covers the screen; each
    /// early return waits for a later event to call it again.
    /// </summary>
    public static void ShowGuide()
    {
        BeginnersGuideTemplateVO tmp = GetCurGuideTemplate();
        if (tmp == null)
        {
            return;
        }
        if (tmp.presentation == 2)//播放对话，关闭引导面板
        {
            CloseGuidePanel();
            return;
        }

        if (DialogueLogic.IsPlaying())
        {
            return;
        }

        if (LevelUpNotePanel.isOpened)
        {
            return;
        }

        if (FbSaoDangResultpanel.isOpened)
        {
            return;
        }

        if (GuideBgDragTipAnimation.isPlaying)
        {
            return;
        }

        if (UIOrnamentPickChoosePlayerPanel.isGoingToPvp)
        {
            return;
        }

        if (FbWaveDetailPanel.isGoingToPvpInPve)
        {
            return;
        }

        if (FbSpecialWaveDetailPanel.isGoingToPvpInPve)
        {
            return;
        }

        if (isMovingCamera)
        {
            return;
        }

        // Pending tips in the city go first; NewFunctionOpenTipFinished shows the guide once the
        // queue empties.
        if (openedNewFunctionQueue.Count > 0 && Main.IsInCity())
        {
            return;
        }

        // A paused guide is reopened as it was, skipping the camera move.
        if (isPaused)
        {
            isPaused = false;
            OpenGuidePanel();
            return;
        }

        //引导点击新建筑时自动移动镜头对应其位置
        if (curGroup.functionID > 0 && curGroup.curStep == 1 && MoveCamera(curGroup.functionID))
        {
            isMovingCamera = true;
        }
        else
        {
            OpenGuidePanel();
        }
    }

    /// <summary>
    /// Acts only when a group plays and the panel exists; isPaused then lets ShowGuide reopen it
    /// directly.
    /// </summary>
    public static void PauseGuide()
    {
        if (curGroup != null && BeginnersGuidePanel.instance != null)
        {
            CloseGuidePanel();
            isPaused = true;
        }
    }

    public static void PauseOpenNewFunctionTip()
    {
		if (OpenNewFunctionPanel.instance != null) 
		{
			OpenNewFunctionPanel.instance.CloseDeferly ();
		} 
    }

    /// <summary>
    /// Reuses a panel the manager already holds via FastOpen; otherwise opens a new one.
    /// </summary>
    static void OpenGuidePanel()
    {
        UIPanelCtrlBase panelCtrl = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panelCtrl == null)
        {
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/BeginnersGuidePanel");
        }
        else
        {
            (panelCtrl as BeginnersGuidePanel).FastOpen();
        }
    }

    /// <summary>
    /// Does nothing when no guide panel exists.
    /// </summary>
    static void CloseGuidePanel()
    {
        UIPanelCtrlBase panelCtrl = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panelCtrl != null)
        {
            (panelCtrl as BeginnersGuidePanel).FastClose();
        }
    }

#region 逻辑接口
    // 在 allGuideStepList 中查找起始索引为 startIndex，ID为groupID的指导组
    public static GuideGroup GetGuideGroup(int startIndex, int groupID)
    {
        // Builds a new GuideGroup rather than returning the one in guideGroupDict, filling only
        // its ID and step indexes; null if groupID is not found at or after startIndex. E.g. IDs
        // 1,1,2,2,2 searched from 0 for 2 give first 2, last 4.
        GuideGroup group = null;

        for(; startIndex < allGuideStepList.Count; startIndex++)
        {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[startIndex];
            if (tmpl.groupID == groupID)
            {
                group = new GuideGroup();
                group.groupID = groupID;
                group.firstStepIndex = startIndex;
                group.curStepIndex = startIndex;

                startIndex++;
                for(; startIndex < allGuideStepList.Count; startIndex++)
                {
                    if (allGuideStepList[startIndex].groupID != groupID)
                    {
                        break;
                    }
                }
                group.lastStepIndex = startIndex - 1;

                break;
            }
        }
        
        return group;
    }

    public static void SetCurGroup(GuideGroup group)
    {
        // Refuses to replace a playing group, so callers clear curGroup first when switching.
        // Starting a group records it on the server.
        if(curGroup != null)
        {
            Debug.LogError(curGroup.ToString() + "is playing");
            return;
        }

        curGroup = group;

        SaveCurGuideSatusToSvr();
    }

    public static void SetCurGroup(int startIndex, int groupID)
    {
        // Replaces curGroup without the playing check.
        curGroup = GetGuideGroup(startIndex, groupID);
        SaveCurGuideSatusToSvr();
        Debug.Log("OpenDialogue: " + curGroup.ToString());
    }

    // 检查当前指导是否应该被打开
    public static bool CouldOpenGuide(BeginnersGuideTemplateVO tmpl, EmGuideEvent e, params object[] args)
    {
        // args[0] must be a boxed int, since the cast unboxes it. DragFinished opens any template.
        bool result = false;
        if (e == EmGuideEvent.DragFinished)
        {
            result = true;
        }
        else if (tmpl.openEvent == (int)e)
        {
            if (e == EmGuideEvent.BattleResourcesChanged)
            {
                result = tmpl.openArgument <= (int)args[0];
            }
            else
            {
                result = tmpl.openArgument == (int)args[0];
            }
        }
        return result;
    }

    // 查找索引为index的指导模板
    public static BeginnersGuideTemplateVO GetGuideTemplateVOByIndex(int index)
    {
        // Out-of-range indexes give null instead of throwing.
        if (index < 0 || index >= allGuideStepList.Count)
        {
            return null;
        }

        return allGuideStepList[index];
    }

    // 检查当前指导步骤模板
    public static BeginnersGuideTemplateVO GetCurGuideTemplate()
    {
        // The interrupt group takes priority over curGroup.
        if(interruptRecoveryGroup != null)
        {
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex);
        }
        else if (curGroup == null)
        {
            return null;
        }

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex);
    }

    public static BeginnersGuideTemplateVO GetNextGuideTemplate()
    {
        if (interruptRecoveryGroup != null)
        {
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex + 1);
        }
        else if (curGroup == null)
        {
            return null;
        }

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex + 1);
    }

    public static NewFunctionTemplateVO GetCurNewFunctionTip()
    {
        // The head of the queue is the tip currently due.
        if(openedNewFunctionQueue.Count > 0)
        {
            return openedNewFunctionQueue.Peek();
        }
        else
        {
            return null;
        }
    }

    public static bool HasNewFunctionTipToShow()
    {
        return openedNewFunctionQueue.Count > 0;
    }

    public static bool NextGuide(int stepCount)
    {
        // Advances by stepCount and always returns true. When this moves the interrupt group past
        // its last step, curGroup is first lowered by stepCount so the add below leaves it
        // unchanged and only the status is saved: index 7 with stepCount 1 goes to 6, then back to
        // 7.
        if (interruptRecoveryGroup != null)
        {
            interruptRecoveryGroup.curStepIndex += stepCount;
            if (interruptRecoveryGroup.curStepIndex <= interruptRecoveryGroup.lastStepIndex)
            {
                return true;
            }
            else
            {
                interruptRecoveryGroup = null;
                curGroup.curStepIndex -= stepCount;
            }
        }

        curGroup.curStepIndex += stepCount;
        SaveCurGuideSatusToSvr();
        return true;
    }

    public static bool FinishGuideStep(int stepCount)
    {
        return NextGuide(stepCount);
    }

    public static void FinishNoneForcementGuideImmediately()
    {
        if (curGroup == null)
        {
            return;
        }

        // Forced groups are kept; a non-forced one is dropped without saving and the panel closes.
        if (!curGroup.isNewbieForcedGuide)
        {
            curGroup = null;
            CloseGuidePanel();
        }
    }

    public static bool IsEmptyGuideStep()
    {
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl == null)
        {
            return false;
        }

        // presentation 2 marks a dialogue step, for which ShowGuide closes the panel.
        return tmpl.presentation == 2;
    }

    //当前是否正在播放引导
    public static bool IsPlaying()
    {
        return curGroup != null;
    }

    //当前引导组是否已播放
    public static bool HasPlayed()
    {
        if (curGroup == null)
        {
            return false;
        }

        // True once the group is past its first step.
        if(curGroup.curStep > 1)
        {
            return true;
        }

        return false;
    }


    public static bool IsBeginnersGuideFinished()
    {
        return isAllFinished;
    }

    public static bool IsNewbeWaveFinished()
    {
        // Step 520 with detailedStep 1 is not finished; 520 with 2, or any step above 520, is.
        // guideData must be set.
        return guideData.step > 520 || (guideData.step == 520 && guideData.detailedStep > 1);
    }

    public static bool IsHeroFragmentGuidePlayed()
    {
        // Device-local flag, default 0; SetFragmentGuidePlayed sets it to 1.
        return PlayerPrefs.GetInt("isHeroFragmentGuidePlayed", 0) == 1;
    }

    public static int GetCurNoneForcementGuideFunctionID()
    {
        if(curGroup == null)
        {
            return 0;
        }

        // Reverses the 8000 offset used in TryOpenGuide: group 8045 gives 45; forced groups and
        // group 8000 itself give 0.
        if(curGroup.groupID > 8000)
        {
            return curGroup.groupID - 8000;
        }

        return 0;
    }
#endregion

#region 测试接口
    public static void SetFragmentGuidePlayed()
    {
        // Save writes PlayerPrefs to disk at once.
        PlayerPrefs.SetInt("isHeroFragmentGuidePlayed", 1);
        PlayerPrefs.Save();
    }

    public static void TestOpenAGuide(int groupID, int step)
    {
        GuideGroup group;
        if (guideGroupDict.TryGetValue(groupID, out group))
        {
            // step is 1-based; curGroup is cleared so SetCurGroup's playing check lets the test
            // group in.
            group.curStepIndex = group.firstStepIndex + step - 1;
            curGroup = null;
            SetCurGroup(group);
            ShowGuide();
        }
        else
        {
            Debug.LogErrorFormat("Group id = {0} is not found ", groupID);
        }
    }

    /// <summary>
    /// Returns true only when a camera move starts; callers then set isMovingCamera and wait for
    /// CameraAutoMoveFinished.
    /// </summary>
    public static bool MoveCamera(int functionID)
    {
        if (functionID <= 0)
        {
            return false;
        }

        // The same function ID is refused twice in a row, so the call after a move opens the UI
        // instead. The ID is stored before the building lookup, so a failed lookup also counts.
        if(functionID == hasMovedCameraForFuncId)
        {
            return false;
        }
        hasMovedCameraForFuncId = functionID;

        IrregularObject building = LevelInfo.GetInstance().GetBuildingByFunctionID(functionID);
        if (building == null)
        {
            return false;
        }

        if (building.mainCollider == null)
        {
            return false;
        }

        Vector3 size = building.mainCollider.size;
        Vector3 pos = building.mainCollider.transform.position;

        // Rect built from the collider: x is its centre minus half the width, y its centre plus
        // half the height.
        Rect roundRect = new Rect(pos.x - size.x * 0.5f, pos.y + size.y * 0.5f, size.x, size.y);

        UIScreenBackgroundDrag ctrl = UIScreenBackgroundDrag.instance;

        Vector3 r = ctrl.IsInCameraView(roundRect);
        // A negative z from IsInCameraView is treated as needing a move, and the negated x and y
        // are the offset passed to AutoMove.
        if (r.z < 0)
        {
            ctrl.AutoMove(new Vector2(-r.x, -r.y));

            return true;
        }
        else
        {
            return false;
        }
    }

    // 进入新手战斗
    public static void EnterNewbeWave(int newbeWaveID)
    {
        // Builds the start message locally and passes it straight to the war-start handler instead
        // of sending a request.
        GC_War_Start_Msg startMsg = new GC_War_Start_Msg();
        startMsg.feedback = 1000;
        startMsg.secrId = 0L;
        startMsg.waveId = newbeWaveID;
        WarGCHandler.GC_War_Start(startMsg);
    }

    // 模拟新手关卡2的战斗结算
    public static GC_War_End_Msg GetNewbeWaveRewards()
    {
        // Builds a three-star win on NEWBE_WAVE2_ID with one RewardsInfo holding two entries (kind
        // 4 count 5, kind 2 count 10), and also sets dialogue 10101 to open.
        GC_War_End_Msg endMsg = new GC_War_End_Msg();
        endMsg.feedback = 1000;
        endMsg.star = 3;
        endMsg.win = 1;
        endMsg.waveId = NEWBE_WAVE2_ID;
        RewardsInfo rewardsInfo = new RewardsInfo();
        RewardData data = null;

        data = new RewardData();
        data.rewardKind = 4;
        data.rewardId = 0;
        data.rewardCount = 5;
        rewardsInfo.rewardDataList.Add(data);

        data = new RewardData();
        data.rewardKind = 2;
        data.rewardId = 0;
        data.rewardCount = 10;
        rewardsInfo.rewardDataList.Add(data);

        endMsg.RewardsList.Add(rewardsInfo);

        DialogueLogic.SetOpenNewWaveDlg(10101);

        return endMsg;
    }

    public static void BattleFailed(int n)
    {
        // Runs once per device, as the HasBattleFailed PlayerPrefs flag stops later calls.
        // Function 502 is 500 or above, so TryOpenNewFunction stays silent if it has no template,
        // while TryOpenGuide may still open group 8502.
        if (PlayerPrefs.GetInt("HasBattleFailed", -1) != 1)
        {
            ProcessEvent(EmGuideEvent.NewFunctionOpened, 502);
            PlayerPrefs.SetInt("HasBattleFailed", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Logs an error when two battle results arrive within one second of real time; in every case
    /// it records the time and message for the next check.
    /// </summary>
    public static void IsRedundantBattleAccount(GC_War_End_Msg msg)
    {
        if (Time.realtimeSinceStartup - latestAccountTime < 1f)
        {
            if (preAccountResult != null)
            {
                Debug.LogErrorFormat("1秒内连续收到2次GC_War_End({0})，上次为:win={1}, waveID={2}; 本次为win={3}, waveID={4}", Time.realtimeSinceStartup - latestAccountTime, preAccountResult.win, preAccountResult.waveId, msg.win, msg.waveId);
            }
            else
            {
                Debug.LogErrorFormat("1秒内连续收到2次GC_War_End({0})，上次为:win=??, waveID=??; 本次为win={1}, waveID={2}", Time.realtimeSinceStartup - latestAccountTime, msg.win, msg.waveId);
            }
        }
        latestAccountTime = Time.realtimeSinceStartup;
        preAccountResult = msg;
    }
    
    // 检查重登导致引导重置
    public static void IsGuideResetToBeginOnRelogin()
    {
        long curRoleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;

        // Logs only a repeat login of the same role whose saved step came back as 0; preGuideData
        // is set together with preRoleKey, so it is non-null here.
        if(preRoleKey != 0 && curRoleKey == preRoleKey && guideData.step == 0)
        {
            Debug.LogErrorFormat("重新登录引导被重置，上次为: group={0}, step={1}; 本次为：group = {2}, step={3}", preGuideData.step, preGuideData.detailedStep,
                guideData.step , guideData.detailedStep);
        }
        
        preRoleKey = curRoleKey;
        preGuideData = guideData;
    }

    public static void SpecialPostHeroGuide(int needHeroCount)
    {
        // Runs once per guide data load, as OnGuideDataReceived resets the flag, and never while a
        // group plays.
        if(hasShowSpecialPostHeroGuide)
        {
            return;
        }
        
        if(curGroup != null)
        {
            Debug.Log("It is interrupt guide: won't do SpecialPostHeroGuide");
            return;
        }

        GuideGroup group = null;
        if (guideGroupDict.TryGetValue(guideData.step, out group))
        {
            // Takes the forced group after the saved one and starts it from its first step.
            group = forcedGuideGroupList[group.groupIndex + 1];
            group.curStepIndex = group.firstStepIndex;
        }
        else
        {
            Debug.LogError("guide group is not exist, id = " + guideData.step);
            return;
        }

        if(needHeroCount == 0)
        {
            // With no heroes needed, the group after that one is saved as past its last step and
            // curGroup is cleared again, so it is recorded without being shown.
            group = forcedGuideGroupList[group.groupIndex + 1];
            group.curStepIndex = group.lastStepIndex + 1;

            SetCurGroup(group);
            curGroup = null;
            return;
        }

        TowerMark firstTarget = null;
        TowerMark secondTarget = null;
        // Collects the marks of the first two towers with a non-negative ID and no hero.
        foreach(TowerCtrl towerCtrl in LevelManagerBattle.towerCtrlList)
        {
            if(towerCtrl.towerID < 0)
            {
                continue;
            }

            if(towerCtrl.myHero == null && firstTarget == null)
            {
                firstTarget = towerCtrl.mark;
                continue;
            }
            else if(towerCtrl.myHero == null && secondTarget == null)
            {
                secondTarget = towerCtrl.mark;
                break;
            }
        }

        int index = group.firstStepIndex;
        BeginnersGuideTemplateVO tmpl = null;

        // Marked steps have finishArgument2/10000 == 2. For one hero the first marked step is
        // skipped and the second targets the first free tower; for two, the first targets the
        // first tower and becomes current, the next targets the second. The target is stored as
        // 20000 + mark id, e.g. 20007 for mark 7, which still passes that test.
        if(needHeroCount == 1)
        {
            tmpl = GetPostGuideIndex(group, ref index);
            index++;
            tmpl = GetPostGuideIndex(group, ref index);
            tmpl.finishArgument2 = 20000 + firstTarget.id;
            group.curStepIndex = index;
        }
        else if(needHeroCount == 2)
        {
            tmpl = GetPostGuideIndex(group, ref index);
            tmpl.finishArgument2 = 20000 + firstTarget.id;
            group.curStepIndex = index;
            index++;
            tmpl = GetPostGuideIndex(group, ref index);
            tmpl.finishArgument2 = 20000 + secondTarget.id;
        }

        SetCurGroup(group);
        ShowGuide();

        hasShowSpecialPostHeroGuide = true;

    }

    private static BeginnersGuideTemplateVO GetPostGuideIndex(GuideGroup group, ref int startIndex)
    {
        // Scans from startIndex up to the group's last step; on a match startIndex is left there
        // through ref, else null. 20003/10000 is 2 in integer division, so 20000 to 29999 all
        // match.
        while (startIndex <= group.lastStepIndex)
        {
            BeginnersGuideTemplateVO tmpl = GetGuideTemplateVOByIndex(startIndex);
            if (tmpl.finishArgument2 / 10000 == 2)
            {
                return tmpl;
            }
            startIndex++;
        }
        return null;
    }
#endregion

    public static void OnLogout()
    {
        // Blocks ProcessEvent until the next OnGuideDataReceived.
        hasLogout = true;
        CloseGuidePanel();
    }
}
