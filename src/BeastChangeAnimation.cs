/*
 * Cross-fades and slides two NGUI textures, fading the current one out and the new one in, using a
 * four-state timer run in Update. Play resets the alphas, stores the direction and the finish
 * callback, and starts the pre-delay state. Update then runs the delay, the curve-driven
 * transition and the post-delay, returns to idle and fires the callback. isPlaying and
 * CouldInterrupt read the same state field, so callers can ask whether a new Play may cut in.
 */
using UnityEngine;

/// <summary>
/// 神兽立绘淡入淡出动画脚本
/// </summary>
public class BeastChangeAnimation : MonoBehaviour 
{
    /// <summary>
    /// 动画开始前的等待时间
    /// </summary>
    public float startTime;

    /// <summary>
    /// 动画持续时间
    /// </summary>
    public float animationTime;
    
    /// <summary>
    /// 动画结束后等待时间。这段时间中无动画
    /// </summary>
    public float endTime;

    /// <summary>
    /// 时间移动距离
    /// </summary>
    public float moveDist;

    /// <summary>
    /// 允许打断动画的最少播放时间。单位：动画中
    /// </summary>
    public float interruptMinimumTime;

    /// <summary>
    /// 当前立绘透明度曲线
    /// </summary>
    public AnimationCurve curTexutreAlphaCurve;

    /// <summary>
    /// 当前立绘位置曲线
    /// </summary>
    public AnimationCurve curTexutrePosCurve;

    /// <summary>
    /// 新立绘透明度曲线
    /// </summary>
    public AnimationCurve newTexutreAlphaCurve;

    /// <summary>
    /// 新立绘位置曲线
    /// </summary>
    public AnimationCurve newTexutrePosCurve;

    /// <summary>
    /// 当前立绘UITexture指针
    /// </summary>
    public UITexture curTexutre;

    /// <summary>
    /// 即将替换过去的立绘UITexture指针
    /// </summary>
    public UITexture newTexutre;


    //1：动画开始前等待状态
    //2：动画进行中状态
    //3：动画结束后等待状态
    //0：动画未开始
	private int  curStatus = 0;

    /// <summary>
    /// 各种状态时间计时器
    /// </summary>
	private float timer         = 0f;
    
    /// <summary>
    /// 动画播放结束后回调函数
    /// </summary>
    private VoidDelegate onAnimatinPlayFinished;

    /// <summary>
    /// 动画移动方向。1往左移动，-1往右移动
    /// </summary>
    private int moveDirection = 1;

    /// <summary>
    /// True in any of the three active states, so the post-delay still counts as playing even
    /// though nothing moves in it.
    /// </summary>
    public bool isPlaying
    {
        get{ return curStatus > 0; }
    }

    // Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(curStatus <= 0)
        { return; }
        
        //对Time.deltaTime做上限保护
        float frameTime = Time.deltaTime;
        // Caps the step at 0.04 seconds. A 0.1-second hitch advances the timer by only 0.04, so a
        // long frame stretches the animation instead of skipping most of it.
        if(Time.deltaTime > 0.04f)
        { frameTime = 0.04f; }

        switch(curStatus)
        {
            case 1:
                timer += frameTime;
                if(timer >= startTime)
                {
                    timer = 0f;
                    curStatus = 2;
                }
                break;
            case 2:
                timer += frameTime;
                // Normalised progress: with animationTime 0.5 and timer 0.25 the curves are
                // sampled at 0.5. Because the state switch below uses a strict greater-than, the
                // last frame samples slightly past 1, e.g. 0.52 / 0.5 = 1.04.
                float animPosScale = timer / animationTime;
                curTexutre.alpha = curTexutreAlphaCurve.Evaluate(animPosScale);
                newTexutre.alpha = newTexutreAlphaCurve.Evaluate(animPosScale);

                // Only x is driven. The y and z taken from the current texture are also written to
                // the new texture below.
                Vector3 posVec = curTexutre.transform.localPosition;
                posVec.x = moveDist * curTexutrePosCurve.Evaluate(animPosScale);
                // The two textures are mirrored: the current one is negated for a negative
                // direction and the new one for a positive direction, so they sit on opposite
                // sides. A direction of 0 negates neither.
                if(moveDirection < 0)
                { posVec.x = -posVec.x; }
                curTexutre.transform.localPosition = posVec;

                posVec.x = moveDist * newTexutrePosCurve.Evaluate(animPosScale);
                if(moveDirection > 0)
                { posVec.x = -posVec.x; }
                newTexutre.transform.localPosition = posVec;

                if(timer > animationTime)
                { 
                    timer = 0f;
                    curStatus = 3;
                }
                break;
            case 3:
                timer += frameTime;
                if(timer >= endTime)
                {
                    // Returns to idle before calling back, so isPlaying is false inside the
                    // callback and a Play started there is not overwritten by this frame. The
                    // timer is left as it is and cleared by Play.
                    curStatus = 0;

                    if(onAnimatinPlayFinished != null)
                    { onAnimatinPlayFinished(); }
                }
                break;
        }
	}

    /// <summary>
    /// 返回是否允许打断当前动画播放
    /// </summary>
    public bool CouldInterrupt()
    {
        // Idle can always be interrupted. The transition can be interrupted only once its own
        // elapsed time exceeds interruptMinimumTime. The pre-delay and post-delay states never
        // can.
        if(curStatus <= 0)
        { return true; }

        if(curStatus == 2)
        { return timer > interruptMinimumTime; }

        return false;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="playEndCallback">动画播放完成后回调函数</param>
    /// <param name="direction">动画移动方向。1往左移动，-1往右移动</param>
    public void Play(VoidDelegate playEndCallback, int direction)
    {
        timer = 0f;
        curStatus = 1;
        // Re-enables the component in case it was disabled, since Update drives every state.
        enabled = true;

        // Starts with the current texture fully shown and the new one hidden; this holds through
        // the pre-delay until the alpha curves take over.
        curTexutre.alpha = 1f;
        newTexutre.alpha = 0f;

        moveDirection = direction;
        onAnimatinPlayFinished = playEndCallback;
    } 

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="playEndCallback">动画播放完成后回调函数</param>
    /// <param name="direction">动画移动方向。1往左移动，-1往右移动</param>
    public void Play(VoidDelegate playEndCallback, UITexture curTex, UITexture newTex, int direction)
    {
        // Swaps in the textures before delegating to the other overload, which then resets the
        // alphas on these new targets.
        curTexutre = curTex;
        newTexutre = newTex;
        moveDirection = direction;
        Play(playEndCallback, direction);
    }
}
