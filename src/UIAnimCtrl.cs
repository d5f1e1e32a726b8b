/*
 * Plays a per-object UI animation described by animInfo, and provides the static easing functions
 * that UIAnimCenter also uses. InitAnim sets the duration and enables the component so Update
 * starts running. Update advances the timer by a clamped delta and, for PanelPopUp, widens the
 * panel's clip rectangle. When the duration is reached, a looping animation resets its timer,
 * while any other animation ends through ClearAnim. The static Update functions clamp progress to
 * 0..1, bend it through the chosen curve and blend the two values.
 */
using UnityEngine;



public class UIAnimCtrl : MonoBehaviour
{
    private bool isLoop;
    private float timer;
    public float timerFactor;
    /// <summary>
    /// Current clip width written to the panel each frame.
    /// </summary>
    private float clip;
    private float clipEnd;
    private float duration;
    private float curAlpha;
    [HideInInspector]
    public UIAnimInfo animInfo;

    /// <summary>
    /// 初始化动画
    /// </summary>
    public void InitAnim()
    {
        isLoop = animInfo.isLoop; //是否循环动画
        switch (animInfo.animType)
        {
            case UIAnimType.PanelPopUp: //弹出
                clip = 1;
                // PanelPopUp opens the clip from 0 to the first UIRoot's manualWidth, so a UIRoot
                // must exist.
                clipEnd = UIRoot.list[0].manualWidth;
                duration = animInfo.animTime; //时长
                break;
            case UIAnimType.Animation:
                animInfo.animation.clip.wrapMode = animInfo.isLoop ? WrapMode.Loop : WrapMode.Once; //播放动画
                // For Animation, the clip plays itself; the timer here only marks when the clip's
                // length has passed.
                duration = animInfo.animation.clip.length;
                animInfo.animation.Play();
                break;
        }
        // animInfo must be assigned before this runs, since every field it sets comes from
        // animInfo.
        timerFactor = 1 / duration;
        enabled = true;
    }


    //清除动画
    public void ClearAnim()
    {
        timer = 0;
        enabled = false;
        animInfo.isPlayOver = true;
        switch (animInfo.animType)
        {
            case UIAnimType.PanelPopUp:
                // Clipping is switched off so the panel shows in full once revealed.
                animInfo.panel.clipping = UIDrawCall.Clipping.None; //关闭裁切
                break;
        }
    }




    //帧更新 
    void Update()
    {
        // Example: a 0.1 second hitch advances the timer only 0.04, so the animation lengthens
        // instead of skipping ahead.
        float delta = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; //限制最大帧间隔
        timer += delta;
        //播放动画
        switch (animInfo.animType)
        {
            case UIAnimType.PanelPopUp:
                // Each frame assigns the eased value to clip, so the width eases from 0 toward
                // clipEnd.
                clip = UpdateFloat(0, clipEnd, timer * timerFactor, CurveMethod.Alpha_EaseIn);
                animInfo.panel.SetRect(0, 0, clip, 1500f);
                break;
            default:
                break;
        }
        //倒计时
        if (timer >= duration)
        {
            if (!isLoop)
            {
                ClearAnim(); //不是循环动画
            }
            else
            {
                // The loop restarts at 0, dropping any overshoot past duration.
                timer = 0; //循环动画
            }
        }
    }

    public static float UpdateFloat(float fromValue, float toValue, float factor, CurveMethod method)  //计算步进
    {
        float t = Mathf.Clamp01(factor);
        if (method == CurveMethod.Alpha_EaseIn) //渐入
        {
            // Cubic ease-in; factor 0.5 gives 0.125, so a 0..100 range yields 12.5.
            t = t * t * t;
        }
        else if (method == CurveMethod.Alpha_EaseOut) //渐出
        {
            t = 1 - t;
            // Factor 0.5 gives 1 - 0.125 = 0.875.
            t = 1 - t * t * t;
        }
        else if (method == CurveMethod.Alpha_Breath) //呼吸灯效果
        {          
            // Rises as 2t up to 1, then falls as 1 - t*t, giving 0.75 at t = 0.5 and 0 at t = 1;
            // fromValue is ignored.
            if (t < 0.5f)
            {
                t *= 2;
            }
            else
            {
                t = 1 - t * t;
            }
            return toValue * t;
        }
        return fromValue * (1f - t) + toValue * t;
    }

    /// <summary>
    /// Vector3 步进
    /// </summary>
    public static Vector3 UpdateVector3(Vector3 posFrom, Vector3 posTo, float factor, CurveMethod method)
    {
        float t = Mathf.Clamp01(factor);
        if (method == CurveMethod.Pos_EaseIn)
        {
            t *= t;
        }
        else if (method == CurveMethod.Pos_EaseOut)
        {
            t = 1 - t;
            t = 1 - t * t * t;
        }
        else if (method == CurveMethod.Pos_EaseInOut) //正弦波动
        {
            // t = 0.25 gives about 0.25 - 0.159 = 0.091, and t = 0.5 gives 0.5, so motion is slow
            // at both ends.
            t -= Mathf.Sin(t * Mathf.PI * 2f) / (Mathf.PI * 2f);
        }
        else if (method == CurveMethod.Pos_EaseOutElastic) //弹性
        {
            float up = 1 - Mathf.Pow(1 - t, 8);
            // At t = 0.5 up is about 0.996 and the result is about 1.002; at t = 1 it is exactly
            // 1, so the motion ends on target.
            t = up + (1 - Mathf.Cos(t * Mathf.PI * 2 * 3)) * (1 - up) * 0.7f;
        }
        return posFrom * (1f - t) + posTo * t;
    }

    /// <summary>
    /// Vector3 步进
    /// </summary>
    public static Vector3 UpdateScale(Vector3 scaleFrom, Vector3 scaleTo, float factor, CurveMethod method)
    {
        float t = Mathf.Clamp01(factor);
        if (method == CurveMethod.Scale_EastIn)
        {
            t *= t;
        }
        else if (method == CurveMethod.Scale_EastOut)
        {
            t = 1 - (1 - t) * (1 - t);
        }
        else if (method == CurveMethod.Scale_Appear)
        {
            // Peaks at about 1.236 near t = 0.71 and gives about 1.0 at t = 1, overshooting before
            // settling.
            t = Mathf.Sin(t * Mathf.PI * 2 * 0.35f) * 1.236f;
        }
        else if (method == CurveMethod.Scale_ElasticAppear)
        {
            float up = 1 - Mathf.Pow(1 - t, 8);
            t = up + (1 - Mathf.Cos(t * Mathf.PI * 2 * 3)) * (1 - up) * 0.7f;
        }
        else if (method == CurveMethod.Scale_ElasticDisappear)
        {
            // Starts at 0 and ends at 1, oscillating with growing amplitude on the way.
            t = Mathf.Pow(t, 4) * (1 + Mathf.Sin(t * Mathf.PI * 2 * 6) * 0.5f);
        }
        else if (method == CurveMethod.Scale_Jump)
        {
            // Ignores scaleFrom; t = 0.3 gives 1.36, t = 0.5 gives 1.25, and t = 1 gives exactly
            // scaleTo.
            t = t < 0.333f ? t * 2 : 1 - t;
            t = 1 + t * t;
            return scaleTo * t;
        }
        else if (method == CurveMethod.Scale_Bounce)
        {
            // Piecewise multiplier: 1 up to 1.75, down to 0.75, up to 1.1, then back to 1.0 at t =
            // 1.
            if (t < 0.3f)
            {
                t = 1 + t * 2.5f;
            }
            else if (t < 0.4f)
            {
                t = 1.75f - t * 2.5f;
            }
            else if (t < 0.7f)
            {
                t = 0.75f + t * 0.5f;
            }
            else
            {
                t = 1.35f - t * 0.35f;
            }
            return scaleTo * t;
        }
        else if (method == CurveMethod.Scale_Breath) //呼吸灯变大效果
        {
            // Multiplier goes 1 at t = 0, 1.1 at t = 0.5, and 1 again at t = 1.
            t = 0.5f - Mathf.Cos(t * Mathf.PI * 2f) * 0.5f;
            return scaleTo * (1 + 0.1f * t);
        }

        return scaleFrom * (1f - t) + scaleTo * t;
    }
}
