/*
 * Covers and uncovers the level map with two cloud widgets, using a small state machine run in
 * Update. PlayCloseAnimation resets both widths to 2048 and grows them each frame up to 4700, then
 * waits. Once canOpen is set from outside and 0.4 s have passed in the wait state, it asks
 * UIFbLevelPanel.instance to refresh the battlefield info and shrinks the clouds back to 2048. It
 * then clears its state and calls the panel's OnOpenAnimationFinished.
 */
using UnityEngine;

/// <summary>
/// 关卡云海变化动画
/// </summary>
public class FbLevelChangeAnimation : MonoBehaviour
{
    /// <summary>
    /// 动画结束时，云海的宽度。
    /// </summary>
    const int ANIM_WIDTH_MAX = 4700;
    /// <summary>
    /// 动画开始时，云海的宽度。
    /// </summary>
    const int ANIM_WIDTH_MIN = 2048;
    /// <summary>
    /// 动画关闭等待间隔。
    /// </summary>
    const float TIME_CLOSE_WAIT = 0.4f;
    /// <summary>
    /// 云头前进速度
    /// </summary>
    const float ANIM_SPEED = 6000;
    /// <summary>
    /// 一帧中云前进的宽度
    /// </summary>
    const int SPEED_WIDTH_MAX_PER_FRAME = 150;

    const int STATE_NONE = 0;
    const int STATE_CLOSE = 1;
    const int STATE_OPEN = 2;
    const int STATE_CLOSE_WAIT = 3;

    int state = STATE_NONE;
    public UIWidget objYunLeft;
    public UIWidget objYunRight;

    float timer = 0;

    /// <summary>
    /// 是否可以打开
    /// </summary>
    public bool canOpen = false;

    /// <summary>
    /// Without both widgets the component disables itself, so Update never runs and the states
    /// never advance.
    /// </summary>
    void Awake()
    {
        if (objYunLeft == null || objYunRight == null)
        {
            enabled = false;
        }
    }

    void Update()
    {
        if(state != STATE_NONE)
        {
        // timer restarts at 0 on every SetState, so in the wait state it counts the time since the
        // clouds finished closing.
        timer += Time.deltaTime;
            if (state == STATE_OPEN)
            {
                UpdateOpen();
            }
            else if (state == STATE_CLOSE)
            {
                UpdateClose();
            }
            else if (state == STATE_CLOSE_WAIT)
            {
                // timer keeps counting while canOpen is false, so if canOpen arrives after 0.4 s
                // the open starts on the next frame.
                if (canOpen)
                {
                    if (timer > TIME_CLOSE_WAIT)
                    {
                        UIFbLevelPanel.instance.SetBattleFieldInfo();

                        SetState(STATE_OPEN);
                    }
                }
            }
        }
    }

    private void SetState(int st)
    {
        state = st;
        timer = 0;
        {
            if (state == STATE_OPEN)
            {
            }
            else if (state == STATE_CLOSE)
            {
            }
        }
    }

    void UpdateOpen()
    {
        // The step is deltaTime × 6000, capped at 150 and truncated to int. At 60 fps that is
        // about 100 px per frame; at 20 fps it is 300, capped to 150. The closing step uses the
        // same rule.
        float w = Time.deltaTime * ANIM_SPEED;
        if (w > SPEED_WIDTH_MAX_PER_FRAME)
        {
            w = SPEED_WIDTH_MAX_PER_FRAME;
        }
        objYunLeft.width -= (int)w;
        objYunRight.width -= (int)w;

        // Either widget reaching the limit ends the phase, and both are set to the limit so they
        // finish level.
        if (objYunLeft.width <= ANIM_WIDTH_MIN || objYunRight.width <= ANIM_WIDTH_MIN)
        {
            // 设置死
            objYunLeft.width = ANIM_WIDTH_MIN;
            objYunRight.width = ANIM_WIDTH_MIN;

            AnimOpenOver();
        }
    }

    void UpdateClose()
    {
        float w = Time.deltaTime * ANIM_SPEED;
        if (w > SPEED_WIDTH_MAX_PER_FRAME)
        {
            w = SPEED_WIDTH_MAX_PER_FRAME;
        }
        objYunLeft.width += (int)w;
        objYunRight.width += (int)w;

        // Growing from 2048 to 4700 is 2652 px, about 27 frames at 100 px per frame.
        if (objYunLeft.width >= ANIM_WIDTH_MAX || objYunRight.width >= ANIM_WIDTH_MAX)
        {
            // 设置死
            objYunLeft.width = ANIM_WIDTH_MAX;
            objYunRight.width = ANIM_WIDTH_MAX;


            // 开始打开动画
            SetState(STATE_CLOSE_WAIT);
        }
    }

    void AnimOpenOver()
    {
        SetState(STATE_NONE);

        // State is cleared before the panel is notified, so Update stops driving the widths.
        UIFbLevelPanel.instance.OnOpenAnimationFinished();
    }

    /// <summary>
    /// 播放面板打开动画。
    /// </summary>
    public void PlayOpenAnimation()
    {
    }
    /// <summary>
    /// 播放面板关闭动画。
    /// </summary>
    public void PlayCloseAnimation()
    {
        // Resetting canOpen keeps the clouds closed until it is set again after this call.
        objYunLeft.width = ANIM_WIDTH_MIN;
        objYunRight.width = ANIM_WIDTH_MIN;
        canOpen = false;
        SetState(STATE_CLOSE);
    }
}
