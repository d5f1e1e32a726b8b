/*
 * Plays a guide tip that pans the main camera to show that the background can be dragged.
 * StartBgDragTip works out the pan distance, sets isPlaying and, if an id is set, plays a start
 * dialogue. The dialogue's callback blocks input and starts the state machine. Update then
 * alternates delays and moves: +upDragDist, then -2 * upDragDist, then +upDragDist, which ends at
 * the starting x, followed by a last delay. Entering none unblocks input, optionally plays an end
 * dialogue, then reports completion to the guide logic.
 */
using UnityEngine;

public class GuideBgDragTipAnimation : MonoBehaviour {

    enum EmMyStatus
    {
        none,
        upDragDelay,
        upDragging,
        downDragDelay,
        downDragging,
        backDragDelay,
        backDragging,
        finishDelay
    }
    EmMyStatus myStatus;
    float timer;

    public float upDragTime;
    public float downDragTime;
    public float backDragTime;
    public float dragDelayTime;

    Transform sceneCamera;

    public AnimationCurve moveCurve;
    public GameObject inputShieldGo;

    float upDragDist;
    float curDragTime;
    float curDragDist;
    Vector3 orgCameraPos;

    public bool testBtn;

    public int tipStartDialogID;
    public int tipEndDialogID;
    /// <summary>
    /// Static, so other code can tell whether a tip is running; it is cleared when the tip finishes
    /// and when the object is destroyed.
    /// </summary>
    public static bool isPlaying = false;

    void OnDestroy()
    {
        isPlaying = false;
    }
    void Update()
    {
        // Inspector toggle: setting it starts the tip once and then clears itself.
        if (testBtn)
        {
            StartBgDragTip();
            testBtn = false;
        }

        switch (myStatus)
        {
            case EmMyStatus.none:
                break;
            case EmMyStatus.upDragDelay:
                if (DragDelay())
                {
                    ChangeStatus(EmMyStatus.upDragging);
                }
                break;
            case EmMyStatus.upDragging:
                if (MoveCamera())
                {
                    ChangeStatus(EmMyStatus.downDragDelay);
                }
                break;
            case EmMyStatus.downDragDelay:
                if (DragDelay())
                {
                    ChangeStatus(EmMyStatus.downDragging);
                }
                break;
            case EmMyStatus.downDragging:
                if (MoveCamera())
                {
                    ChangeStatus(EmMyStatus.backDragDelay);
                }
                break;
            case EmMyStatus.backDragDelay:
                if (DragDelay())
                {
                    ChangeStatus(EmMyStatus.backDragging);
                }
                break;
            case EmMyStatus.backDragging:
                if (MoveCamera())
                {
                    ChangeStatus(EmMyStatus.finishDelay);
                }
                break;
            case EmMyStatus.finishDelay:
                if (DragDelay())
                {
                    ChangeStatus(EmMyStatus.none);
                }
                break;
        }
    }
	
	/// <summary>
	/// Used by every delay state; ChangeStatus resets timer on each state change.
	/// </summary>
	bool DragDelay()
    {
        timer += Time.deltaTime;
        return timer >= dragDelayTime;
    }
    
    /// <summary>
    /// Returns true on the frame the time runs out. That frame still samples the curve at a ratio
    /// of 1 or more, so the camera lands on the curve's end value.
    /// </summary>
    bool MoveCamera()
    {
        timer += Time.deltaTime;
        if (timer < curDragTime)
        {
            Vector3 vec = orgCameraPos;
            vec.x += curDragDist * moveCurve.Evaluate(timer / curDragTime);
            sceneCamera.position = vec;
            return false;            
        }
        else
        {
            Vector3 vec = orgCameraPos;
            vec.x += curDragDist * moveCurve.Evaluate(timer / curDragTime);
            sceneCamera.position = vec;
            return true;
        }
    }

    /// <summary>
    /// Each move state takes the camera's current position as its origin, so the moves chain: with
    /// upDragDist 200, the camera moves +200, then -400, then +200, ending where it began.
    /// </summary>
    void ChangeStatus(EmMyStatus status)
    {
        myStatus = status;
        timer = 0;        
        if (status == EmMyStatus.upDragging)
        {
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = upDragTime;
        }
        else if (status == EmMyStatus.downDragging)
        {
            orgCameraPos = sceneCamera.position;
            curDragDist = -upDragDist * 2;
            curDragTime = downDragTime;
        }
        else if (status == EmMyStatus.backDragging)
        {
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = backDragTime;
        }
        else if (status == EmMyStatus.none)
        {
            OnAnimationFinished();
        }
    }

    public void StartBgDragTip()
    {
        sceneCamera = Camera.main.transform;
        
        // Half the design width minus the camera's half-width (orthographic size times aspect
        // ratio). For example, 20 * 0.5 - 5 * 1920 / 1080 ≈ 1.11.
        upDragDist = ScreenAdaption.perfectWidth * 0.5f - Camera.main.orthographicSize * Screen.width / Screen.height;
        isPlaying = true;
        // Without a start dialogue id, the tip begins immediately.
        if (tipStartDialogID > 0)
            DialogueLogic.PlayDialog(tipStartDialogID, false, OnTipStartDialogFinished);
        else
            OnTipStartDialogFinished();
    }

    void OnTipStartDialogFinished()
    {
        // The shield stays on for every delay and move until the state returns to none.
        inputShieldGo.SetActive(true);
        ChangeStatus(EmMyStatus.upDragDelay);
    }

    void OnAnimationFinished()
    {
        inputShieldGo.SetActive(false);
        if (tipEndDialogID > 0)
            DialogueLogic.PlayDialog(tipEndDialogID, false, OnTipEndDialogFinished);
        else
            OnTipEndDialogFinished();
        
    }
    
    void OnTipEndDialogFinished()
    {
        FinishBgDragTip();
    }

    void FinishBgDragTip()
    {
        isPlaying = false;
        // Tells the guide logic the tip is done; 0 is the event parameter.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BgDragTipAnimationFinished, 0);
    }
}
