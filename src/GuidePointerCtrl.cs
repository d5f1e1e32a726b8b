/*
 * Drives one beginner's-guide pointer. SetData reads a template and looks up the target mount
 * point by finishArgument. If the point is missing, the pointer hides to wait for it; otherwise it
 * shows mask and pointer, places them and starts the move animation, and drag steps also get a
 * drag animation and a five-second auto-cast. Click-area input arrives through the OnClickArea*
 * methods, is forwarded to the mount point's bound object by SendMessage, and then reported to
 * BeginnersGuideLogic. needPause ties Main.Pause in SetData to Main.Resume on click or drag end.
 */
using UnityEngine;
using FengBao_StaticData;

public class GuidePointerCtrl : MonoBehaviour 
{
    public BeginnersGuidePanel guidePanel;
    public GuideTipTextCtrl tipTextCtrl;
    public BoxCollider clickCollider;
    public Transform clickTransform;
    public GameObject maskBg;
    public GameObject guideAnimatingPointer;
    public GameObject guideMovePointer;
    public GuidePointerDragAnimation pointerDragAnimation;
    public GuidePointerMoveAnimation pointerMoveAnimation;
    public GuidePointerWaitingAnimation pointerWatingAnimation;

    [HideInInspector]
    public int mountPointID;

    /// <summary>
    /// Current target, cleared by OnClose and SetData; while set, its guidePointerCtrl points back
    /// at this transform so the mount point's Update can move the pointer.
    /// </summary>
    private GuideMountPointCtrl mountPoint;
    /// <summary>
    /// Non-null only during a drag step whose destination is registered; the drag handlers act only
    /// then, and OnClickAreaClick ignores input.
    /// </summary>
    private GuideMountPointCtrl dragTargetMountPoint;

    private bool needPause;
    private BoxCollider maskCollider;

    /// <summary>
    /// Seconds of scaled time until mask and pointer hide. SetData sets it when the target is
    /// missing but the fly sign matches, and clears it when a target is found.
    /// </summary>
    private float maskBgCloseCountdown = 0;
    /// <summary>
    /// Unscaled seconds until the drag step casts its skill by itself; starting a drag clears it.
    /// </summary>
    private float castSkillCountdown = 0;
    private Vector3 castSkillPos;
    private BattleUISkillCtrl skillCtrl;

    void Update()
    {
        if( maskBgCloseCountdown > 0 )
        {
            maskBgCloseCountdown -= Time.deltaTime;
            // 上一步是位移引导，延迟一会再关闭引导
            if( maskBgCloseCountdown <= 0 )
            {
                maskBg.SetActive(false);
                gameObject.SetActive(false);
            }
        }

        if( castSkillCountdown > 0 )
        {
            // Unscaled time keeps this countdown running while Time.timeScale is 0.
            castSkillCountdown -= Time.unscaledDeltaTime;
            if ( castSkillCountdown <= 0 )
            {
                // The drag is ended first (resume, OnDragEnd, DragFinished); then the ground
                // position is set and the skill is played at the path point chosen in SetData.
                OnClickAreaDragEnd();
                InputManager.clickedGroundPos = castSkillPos;
                if (LevelInfo.GetInstance() != null)
                {
                    DrawCircle.DrawSkillCircle(LevelInfo.GetInstance().dynamicRoot,skillCtrl.castRadius,castSkillPos,ECircleType.SkillRange);
                }
                skillCtrl.PlaySkill();
            }
        }

    }

    public void OnClose()
    {
        pointerMoveAnimation.Stop();

        if (mountPoint != null)
        {
            mountPoint.guidePointerCtrl = null;
            mountPoint = null;
        } 
    }

    /// <summary>
    /// 根据指引信息描述 进行设置
    /// </summary>
    /// <param name="tmpl"></param>
    public void SetData(BeginnersGuideTemplateVO tmpl)
    {
        if(maskCollider == null)
        {
            // Fetched once and reused on later calls.
            maskCollider = maskBg.GetComponent<BoxCollider>();
        }

        mountPoint = null;

        if (tmpl == null)
        {
            Debug.Log("BeginnersGuideTemplateVO is null");
            return;
        }

        // finishArgument is both the mount point id and the mountPointID carried by every event
        // raised later.
        mountPoint = BeginnersGuideLogic.GetMountPoint(tmpl.finishArgument);
        mountPointID = tmpl.finishArgument;

        // With no registered target, the pointer hides and parks itself as waitingPointerCtrl;
        // OnTargetMountPointRegistered re-runs SetData with the current template. With an
        // unchanged fly sign, the hide waits one second instead of happening now.
        if (mountPoint == null)
        {
			if(tmpl.flySign == pointerMoveAnimation.flySign)
			{
				maskBgCloseCountdown = 1.0f;
			}
			else
			{
				maskBg.SetActive(false);
				gameObject.SetActive(false);
			}
            BeginnersGuideLogic.waitingPointerCtrl = this;
            return;
        }

        BeginnersGuideLogic.waitingPointerCtrl = null;

        // 拖动引导关联技能，技能不处于可释放状态时直接结束拖动引导
        if (tmpl.presentation == 1 )
        {
            // When castState is not 1, the step is reported finished and SetData returns before
            // any mask, pointer or pause setup below.
            skillCtrl = mountPoint.bindOjbect.GetComponent<BattleUISkillCtrl>();
            if (skillCtrl.castState != 1)
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DragFinished, mountPointID);
                return;
            }
        }

        // Cancels any pending hide left by an earlier call that found no target.
        maskBgCloseCountdown = 0;

        //设置Active 
        gameObject.SetActive(true);
        maskBg.SetActive(true);

        //MovePointer 是否显示,FreePointer 和  MovePointer 能互动
        guideMovePointer.SetActive(true);
        guideAnimatingPointer.SetActive(false);

        // Linked before SetSceneGuide, so from the next frame the mount point's Update can carry
        // the pointer along when updatePointerPos is set.
        mountPoint.guidePointerCtrl = transform;

        maskCollider.enabled = true;

        //快速设置目的mark位置信息
        mountPoint.SetSceneGuide(tmpl.finishArgument2);

        // 设置Move引导起点
        transform.position = mountPoint.transform.position;

        // 拖动、拖动引导
        if (tmpl.presentation == 1)
        {
            // The drag target is the next step's mount point; when it is not registered yet, the
            // drag animation and auto-cast are skipped.
            BeginnersGuideTemplateVO nextTmpl = BeginnersGuideLogic.GetNextGuideTemplate();
            dragTargetMountPoint = GetNextMountPoint(nextTmpl);
            if (dragTargetMountPoint != null)
            {
                // Started and paused at once; OnPointerMoveAnimaFinished resumes it when the move
                // animation reaches the mount point.
                pointerDragAnimation.Play(mountPoint.transform.position, dragTargetMountPoint.transform.position, mountPoint.transform, dragTargetMountPoint.transform, mountPointID );
                pointerDragAnimation.Pause();

                // for cast skill
                castSkillPos = GetPathPointPos(nextTmpl.finishArgument2);
                castSkillCountdown = 5.0f;
            }
        }else
        {
            dragTargetMountPoint = null;
        }

        // Only isPause == 1 pauses; the resume happens in OnClickAreaClick or OnClickAreaDragEnd.
        needPause = tmpl.isPause == 1;
        if (needPause)
        {
            Main.Pause();
        }

        // 位移引导 设置起点和终点
        pointerMoveAnimation.playEndCallback = OnPointerMoveAnimaFinished;
        // playEndCallback is assigned first because Play calls it immediately when the fly sign
        // has changed.
        pointerMoveAnimation.Play(mountPoint.transform, tmpl.flySign);

        tipTextCtrl.Set(tmpl);

        if (tmpl.autoFocus == 1)
        {
            guidePanel.PlayFocusEffect();
        }
    }

    public void ClickMountPointMessage()
    {
        if (mountPoint != null)
        {
            // Interrupt leaves the pointer where it is and records the target as the next start
            // position.
            pointerMoveAnimation.Interrupt();

            mountPoint.guidePointerCtrl = null;
            if (mountPoint.bindOjbect != null)
            {
                // Tower marks go through InputManager.ClickTower; any other bound object receives
                // OnClick by SendMessage, which requires a receiver.
                if (mountPoint.guideBindType != EmGuideBindType.towerMark)
                {
                    mountPoint.bindOjbect.SendMessage("OnClick");
                }
                else
                {
                    InputManager.ClickTower(mountPoint.bindOjbect);
                }
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }

            // Raised even when bindOjbect was null and only an error was logged.
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointClicked, mountPointID);
        }
    }

    public void OnClickAreaClick()
    {
        // Drag steps ignore plain clicks, so only a finished drag advances them.
        if (dragTargetMountPoint != null)
            return;

        ClickMountPointMessage();
        if (needPause)
        {
            Main.Resume();
        }
    }

    //按下按钮（位移引导中）
    public void OnClickAreaPress()
    {
        if (mountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                // Press and release tolerate bound objects that have no OnPress handler.
                mountPoint.bindOjbect.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }
    //释放按钮（位移引导中）
    public void OnClickAreaRelease()
    {
        if (mountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                mountPoint.bindOjbect.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    public void OnClickAreaDragStart()
    {
        if( mountPoint != null && dragTargetMountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                mountPoint.bindOjbect.SendMessage("OnDragStart");
                // The mask collider stays off until OnClickAreaDragEnd turns it back on, and the
                // auto-cast countdown is cancelled.
                maskCollider.enabled = false;
                castSkillCountdown = 0;
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    public void OnClickAreaDragEnd()
    {
        if( mountPoint != null && dragTargetMountPoint != null )
        {
            if (mountPoint.bindOjbect != null)
            {
                // Balances the Main.Pause from SetData for drag steps, since OnClickAreaClick
                // returns early for them.
                if (needPause)
                {
                    Main.Resume();
                }
                mountPoint.bindOjbect.SendMessage("OnDragEnd");
                maskCollider.enabled = true;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DragFinished, mountPointID);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }

            // The drag animation is stopped and hidden even when bindOjbect was null.
            pointerDragAnimation.Stop();
            pointerDragAnimation.gameObject.SetActive(false);
            
        }
    }
    public void OnClickAreaDrag( Vector2 delta )
    {
        if( mountPoint != null && dragTargetMountPoint != null )
        {
            if (mountPoint.bindOjbect != null)
            {
                mountPoint.bindOjbect.SendMessage("OnDrag",delta);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    public void OnTargetMountPointRegistered()
    {
        // Rebuilds the whole step from the current template now that its target may be registered.
        SetData(BeginnersGuideLogic.GetCurGuideTemplate());
    }

    public void OnPointerMoveAnimaFinished()
    {
        // There are three outcomes. A drag step resumes the paused drag animation; a pausing step
        // keeps the move pointer and plays the waiting pulse; any other step shows the animating
        // pointer and stops the pulse.
        if (dragTargetMountPoint != null)
        {
            pointerDragAnimation.Resume();
        }
        else if( needPause )
        {
            guideAnimatingPointer.SetActive( false );
            guideMovePointer.SetActive( true );

            pointerWatingAnimation.Play();
        }
        else
        {
            guideAnimatingPointer.SetActive( true );
            guideMovePointer.SetActive( false );

            pointerWatingAnimation.Stop();
        }
    }

    private GuideMountPointCtrl GetNextMountPoint( BeginnersGuideTemplateVO tmpl )
    {
        if (tmpl == null)
        {
            Debug.LogError("guide template is null, failed to get darg destination");
            return null;
        }
        GuideMountPointCtrl mPoint = BeginnersGuideLogic.GetMountPoint(tmpl.finishArgument);
        if (mPoint == null)
        {
            Debug.LogError(string.Format("mountPoint id = {0} is not exit, failed to Get drag destination", tmpl.finishArgument));
            return null;
        }
        // Repositions the destination, and binds it for tower marks, before its position is read
        // for the drag animation.
        mPoint.SetSceneGuide(tmpl.finishArgument2);
        return mPoint;
    }

    /// <summary>
    /// Uses the same packing as GuideMountPointCtrl.SetSceneGuide: 10203 gives type 1 and argument
    /// 203, which is point 3 of enemy path 2. Any other type logs an error and returns the world
    /// origin.
    /// </summary>
    private Vector3 GetPathPointPos(int finishArgument2)
    {
        int bindType = finishArgument2 / 10000;
        int bindArg = finishArgument2 - bindType * 10000;

        if (bindType == 1)
        {
            int pathNo = bindArg / 100;
            int index = bindArg - pathNo * 100;

            PathMark enemyPath = PathfindingCenter.GetEnemyPathData(pathNo);
            return enemyPath.pathPointList[index];
        }
        else
        {
            Debug.LogError("paramater error");
            return Vector3.zero;
        }
    }
}
