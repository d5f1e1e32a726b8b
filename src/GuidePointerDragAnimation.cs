/*
 * Loops a finger from a start point to a target and back while a static arrow shows the way, for
 * drag steps of the guide. Play records both points and optional transforms to follow, lays out
 * the arrow once, and starts the state machine. Update then cycles start, delay, move-to, delay,
 * move-back, fading the finger on the way back. Pause and Resume only gate Update, so playback
 * continues from the current state, while Stop also hides the arrow and restores full finger
 * alpha.
 */
using UnityEngine;

// 拖动指引动画
// 起始点位置和目的点位置： 1，起始点和 位置选择界面的UI位置关联， 2，目的点 和 场景中的tower位置关联
// 使用方法： pointerDragAnimation.enabled =  true or false 能用来 屏蔽，开启动画效果

public class GuidePointerDragAnimation : MonoBehaviour 
{
    public UISprite normalFinger;
    public UISprite arrowSprite;
    public UISprite tipSprite;

    public float arrowGrowSpeed;            // 箭头生长速率
    public float arrowBeginPosOffset;       // 箭头初始生长位置相对起始点的偏移量
    public float arrowEndPosOffest;         // 箭头末端相对于终点的偏移量

    public float moveToSpeed;              // 手指移动速度
    public float moveBackSpeed;

    public float moveToDelayTime;          // 手指每次移动之间的间隔时间
    public float moveBackDelayTime;

    /// <summary>
    /// Fixed positions, used when the matching transform is null; otherwise the transforms' live
    /// positions take over.
    /// </summary>
    private Vector3 targetPos;
    private Vector3 originPos;
    private Transform originObject;
    private Transform targetObject;

    private bool isPlaying;

    private float frameTime;                // 当前帧的Time.deltaTime

    private enum EmMyStatus
    {
        StartMoveTo,
        MoveToDelay,
        MoveTo,

        StartMoveBack,
        MoveBackDelay,
        MoveBack
    }

    private EmMyStatus myStatus;
    private float[] arrowInitLengthArray;
    
    private float curArrowInitLength;   // 当前正在播放的箭头初始长度
    private float curArrowLength;       // 当前动画刷新时间箭头的长度
    private UISprite curArrow;          // 当前正在播放的箭头
    private float timer;

    /// <summary>
    /// Unscaled frame time capped at 0.04 s: a 0.1 s hitch advances the animation by only 0.04 s,
    /// and the animation keeps running while Time.timeScale is 0.
    /// </summary>
    private float deltaTime
    {
        get
        {
            return Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
        }
    }

    void Update()
    {
        if (!isPlaying)
            return;

        switch (myStatus)
        {
            // Each loop begins by snapping the finger back to the start, re-reading originObject
            // in case it moved.
            case EmMyStatus.StartMoveTo:
                ResetPos();
                ChangeStatus(EmMyStatus.MoveToDelay);
                break;

            case EmMyStatus.MoveToDelay:
                timer += deltaTime;
                if (timer >= moveToDelayTime)
                {
                    ChangeStatus(EmMyStatus.MoveTo);
                }
                break;

            case EmMyStatus.MoveTo:
                timer += deltaTime;
                // Move returns true on the frame the finger reaches the destination, which turns
                // it around.
                if (Move(true))
                {
                    ChangeStatus(EmMyStatus.StartMoveBack);
                }
                break;

            case EmMyStatus.StartMoveBack:
                timer += deltaTime;
                ChangeStatus(EmMyStatus.MoveBackDelay);
                break;

            case EmMyStatus.MoveBackDelay:
                timer += deltaTime;
                if (timer >= moveBackDelayTime)
                {
                    ChangeStatus(EmMyStatus.MoveBack);
                }
                break;

            case EmMyStatus.MoveBack:
                timer += deltaTime;
                if (Move(false))
                {
                    // Arriving back at the start restarts the loop, which has no end; only Pause
                    // or Stop halt it.
                    ChangeStatus(EmMyStatus.StartMoveTo);
                }
                break;
        }
    }

    // 将指针移动至初始位置
    private void ResetPos()
    {
        if (originObject != null)
        {
            originPos = originObject.transform.position;
        }
        transform.position = originPos;
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        // Every transition resets timer, so each delay state measures from its own entry.
        timer = 0;
    }

    // 手指运动函数 isMoveTo true : 起点 -> 终点， false: 终点->起点
    private bool Move(bool isMoveTo)
    {
        Vector3 destination, startPoint;
        float moveSpeed;
        if (isMoveTo)
        {
            // startPoint only feeds the fade ratio used on the way back.
            destination = targetObject == null ? targetPos : targetObject.position;
            startPoint = originPos;
            moveSpeed = moveToSpeed;
        }
        else
        {
            destination = originObject == null ? originPos : originObject.position;
            startPoint = targetPos;
            moveSpeed = moveBackSpeed;
        }

        Vector3 d = destination - transform.position;
        Vector3 moveStep = d.normalized* moveSpeed * deltaTime;
        // If this frame's step would reach or pass the destination, the finger snaps onto it and
        // Move reports arrival, so it never overshoots.
        if ( moveStep.sqrMagnitude >= d.sqrMagnitude )
        {
            transform.position = destination;
            return true;
        }
        else
        {
            transform.position += moveStep;
            if (!isMoveTo)
            {
                // With r the remaining distance over the full path, alpha is |2r − 1|: 1 at the
                // start, 0 halfway (r = 0.5), back near 1 on arrival; at r = 0.25 alpha is 0.5.
                float a = Mathf.Sqrt(d.sqrMagnitude / (destination - startPoint).sqrMagnitude) * 2 - 1;
                if( a < 0 )
                {
                    a = -a;
                }
                SetAlpah(a);
            }
            return false;
        }
    }

    private void SetAlpah( float a )
    {
        normalFinger.alpha = a;
    }

    public void Play(Vector3 _originPos, Vector3 _targetPos, Transform _originObject, Transform _targetObject, int mountPointID)
    {
        originPos = _originPos;
        targetPos = _targetPos;
        originObject = _originObject;
        targetObject = _targetObject;

        isPlaying = true;
        myStatus = EmMyStatus.StartMoveTo;

        Vector3 direction = targetPos - originPos;
        // The direction is measured in this object's local space and its angle to the right axis
        // is negated when y is negative, giving a signed angle from −180 to 180.
        direction = transform.worldToLocalMatrix.MultiplyVector(direction);
        float dAngle = Vector3.Angle(Vector3.right, direction);
        if (direction.y < 0)
            dAngle = -dAngle;
        // Length is the distance plus the offset difference: distance 300, begin offset 20 and end
        // offset 10 give 290.
        arrowSprite.height = (int)(direction.magnitude + (arrowEndPosOffest - arrowBeginPosOffset));
        arrowSprite.transform.position = originPos + transform.TransformVector(direction.normalized*arrowBeginPosOffset);
        // The arrow is rotated by the angle minus 90 degrees, and the tip sprite by the opposite
        // amount.
        arrowSprite.transform.localRotation = Quaternion.Euler(0, 0, -90+dAngle);
        arrowSprite.gameObject.SetActive(true);
        tipSprite.transform.localRotation = Quaternion.Euler(0, 0, 90 - dAngle);
    }

    private void AnimateArrow()
    {
        // Grows the current arrow toward its initial length, clamped to it; while shorter than the
        // sprite's minHeight, the arrow is scaled down uniformly instead of having its height set.
        if (curArrowLength >= curArrowInitLength)   // 箭头长度增长已经结束
            return;

        curArrowLength += timer*arrowGrowSpeed;
        if( curArrowLength >= curArrowInitLength )
        {
            curArrowLength = curArrowInitLength;
        }

        float minLength = curArrow.minHeight;
        if( curArrowLength < minLength )
        {
            float scale = curArrowLength / minLength;
            curArrow.transform.localScale = new Vector3(scale, scale, 1);
        }
        else
        {
            curArrow.transform.localScale = new Vector3(1, 1, 1);
            curArrow.height = (int)curArrowLength;
        }
    }

    private void ResetArrow()
    {
        // Returns the current arrow to zero length, minimal height and zero scale, ready to grow
        // again.
        curArrowLength = 0;
        curArrow.height = curArrow.minHeight;
        curArrow.transform.localScale = new Vector3(0, 0, 1);
    }

    /// <summary>
    /// 恢复播放
    /// </summary>
    public void Resume()
    {
        isPlaying = true;
    }
    /// <summary>
    /// 暂停动画播放
    /// </summary>
    public void Pause()
    {
        isPlaying = false;
    }
    /// <summary>
    /// 停止，与暂停不同，下次开始时将重新播放
    /// </summary>
    public void Stop()
    {
        // Alpha is restored because a move-back can be cut off mid-fade.
        isPlaying = false;
        SetAlpah(1f);
        arrowSprite.gameObject.SetActive(false);
    }
}
