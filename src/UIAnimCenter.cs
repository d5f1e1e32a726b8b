/*
 * Runs position, scale and alpha tweens for many transforms from one static list of AnimValues.
 * Each StartAnim overload fetches an entry via GetNewAnimValues, keyed by instance ID and
 * transform, fills its start and end values, and sets needUpdate. The component added to the first
 * UIRoot then advances every entry in Update by Main.standardDeltaTime. When an entry reports it
 * has finished, StopAnimByIndex either restarts it when it loops, or pools it, snaps it to its end
 * value and fires its callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAnimCenter : MonoBehaviour
{
    #region 数据定义


    /// <summary>
    /// Default duration in seconds for the StartAnim overloads.
    /// </summary>
    private const float DEFAULT_ANIM_TIME = 0.2f;
    private const float ANIM_TIME_FACTOR = 5;
    /// <summary>
    /// Scale methods whose value is at most this grow from zero scale in the method-only StartAnim.
    /// </summary>
    private const int SCALE_APPEAR_METHOD_END = 10;
    private const int ALPHA_METHOD_END = 20;
    /// <summary>
    /// Pooled state of one running animation; all of its branches rely on CurveMethod ordering
    /// position values before Scale_EastIn, scale values before Alpha_EaseIn, and alpha values
    /// below ALPHA_METHOD_END.
    /// </summary>
    public class AnimValues
    {
        public int instID;

        //物体
        public Transform trans;

        //计时器和速度
        public float timer;
        /// <summary>
        /// Set to 1/duration so timer*timerFactor is progress from 0 to 1; e.g. duration 0.2 gives
        /// 5, and timer 0.1 gives 0.5.
        /// </summary>
        public float timerFactor;
        public float duration;

        //循环
        public bool isLoop;

        //pos & scale
        public Vector3 vFrom;
        public Vector3 vTo;

        public CurveMethod method;

        //回调
        public VoidDelegate callback;

        //窗口 | 透明度变化
        public UIWidget widget;
        public float alphaFrom;
        public float alphaTo;

        /// <summary>
        /// 开始变换
        /// </summary>
        public void StartAnim()
        {
            // Applying the start value at once avoids showing the old state for a frame.
            if (trans == null)
            {
                return;
            }

            if (method < CurveMethod.Scale_EastIn)
            {
                trans.localPosition = vFrom; //往某位置
            }
            else if (method < CurveMethod.Alpha_EaseIn)
            {
                trans.localScale = vFrom; //往某大小变换
            }
            else if ((int)method < ALPHA_METHOD_END)
            {
                // When a UIWidget has to be added, alpha is not set to alphaFrom in this call.
                widget = trans.GetComponent<UIWidget>();

                if (widget == null)
                {
                    widget = trans.gameObject.AddComponent<UIWidget>(); //绑定窗口
                }
                else
                {
                    // Reactivation is needed because StopAnim deactivates objects that faded to 0.
                    widget.gameObject.SetActive(true);
                    widget.alpha = alphaFrom; //透明度变化
                }

            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        public bool UpdateAnim(float delta)
        {
            // Completion is reported on the call after the timer passes duration, so the last
            // frame still applies the clamped end value; e.g. duration 0.2 and delta 0.05 apply
            // progress 1 on the fourth call and return true on the fifth.
            if (timer >= duration)
            {
                return true;
            }
            timer += delta;
            if (timer >= duration)
            {
                //因为是循环动画，重置时间重走一遍
                if (method == CurveMethod.Scale_Breath)
                {
                    // Wrapping the timer means a Scale_Breath entry never returns true here and
                    // runs until it is stopped.
                    timer -= duration;
                }
            }

            // A destroyed transform leaves the entry ticking until its duration passes; StopAnim
            // then returns before reaching the callback.
            if (trans == null)
            {
                return false;
            }
            if (method < CurveMethod.Scale_EastIn) //位移
            {
                trans.localPosition = UIAnimCtrl.UpdateVector3(vFrom, vTo, timer * timerFactor, method);
            }
            else if (method < CurveMethod.Alpha_EaseIn) //大小
            {
                trans.localScale = UIAnimCtrl.UpdateScale(vFrom, vTo, timer * timerFactor, method);
            }
            else if ((int)method < ALPHA_METHOD_END && widget != null) //alpha渐变
            {
                widget.alpha = UIAnimCtrl.UpdateFloat(alphaFrom, alphaTo, timer * timerFactor, method);
            }
            return false;
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        public void StopAnim()
        {
            if (trans == null)
            {
                return;
            }
            // Stopping snaps straight to the end value.
            if (method < CurveMethod.Scale_EastIn) //位移
            {
                trans.localPosition = vTo;
            }
            else if (method < CurveMethod.Alpha_EaseIn) //大小
            {
                trans.localScale = vTo;
            }
            else if ((int)method < ALPHA_METHOD_END && widget != null) //alpha渐变
            {
                widget.alpha = alphaTo;
                // A fade to 0 ends by restoring alphaFrom and hiding the object, so the next show
                // starts at the original alpha.
                if (alphaTo == 0)
                {
                    widget.alpha = alphaFrom;
                    widget.gameObject.SetActive(false);
                }
            }
            // The callback runs last, after the end value is written.
            if (callback != null)
            {
                callback();
            }
        }

    }
    #endregion

    /// <summary>
    /// Stays true while animList may hold entries; Update does nothing when it is false.
    /// </summary>
    private static bool needUpdate;

    public static UIAnimCenter instance;

    //缓存池
    private static List<AnimValues> animCacheList = new List<AnimValues>();
    //当前使用中的
    private static List<AnimValues> animList = new List<AnimValues>();

    /// <summary>
    /// 如果没有UI动画则创建
    /// </summary>
    public static UIAnimCenter CreateAnimCenter()
    {
        //创建UI动画：UIroot挂上
        if (UIRoot.list.Count > 0)
        {
            // Returns null when no UIRoot exists; GetNewAnimValues then tries again on its next
            // call.
            return UIRoot.list[0].gameObject.AddComponent<UIAnimCenter>();
        }
        return null;
    }

    /// <summary>
    /// Clear returns entries to the pool without snapping them to end values or invoking callbacks.
    /// </summary>
    public static void Clear()
    {
        if (needUpdate)
        {
            animCacheList.AddRange(animList);
            needUpdate = false;
        }
        animList.Clear();
    }

    public static AnimValues GetNewAnimValues(int instID, Transform trans)
    {
        if (instance == null)
        {
            instance = CreateAnimCenter();
        }
        AnimValues animValue = null;

        // An entry for the same ID and transform is reused, so a new animation replaces the
        // running one instead of both writing the transform.
        for (int i = 0; i < animList.Count; i++)
        {
            AnimValues animValue_ = animList[i];
            if (animValue_.instID == instID && animValue_.trans == trans)
            {
                animValue = animValue_;
                break;
            }
        }
        //获取一个animvalue
        if (animValue == null)
        {
            if (animCacheList.Count > 0)
            {
                // Pooled entries keep earlier field values until a StartAnim overload overwrites
                // them.
                animValue = animCacheList[0];
                animCacheList.RemoveAt(0);
            }
            else
            {
                animValue = new AnimValues();
            }
            animValue.instID = instID;
            animValue.trans = trans;
            animList.Add(animValue);
        }
        return animValue;
    }

    /// <summary>
    /// 当前使用滑动方式
    /// </summary>
    /// <param name="method">滑动方式</param>
    /// <param name="duration">滑动时间</param>
    /// <param name="callback">回调</param>
    public static void StartAnim(int instID, Transform trans, CurveMethod method, float duration = DEFAULT_ANIM_TIME, VoidDelegate callback = null, bool isloop = false)
    {
        AnimValues animValue = GetNewAnimValues(instID, trans);
        animValue.method = method;
        // A negative duration becomes 0.1 seconds.
        if (duration < 0)
        {
            duration = 0.1f;
        }
        animValue.duration = duration;
        animValue.timerFactor = 1 / duration;
        animValue.timer = 0;
        animValue.callback = callback;
        needUpdate = true;
        animValue.isLoop = isloop;

        // Position methods get equal start and end values, so the transform does not move.
        if (method < CurveMethod.Scale_EastIn)
        {
            animValue.vFrom = animValue.vTo = trans.localPosition; //pos一样无效果
        }
        else if ((int)method <= SCALE_APPEAR_METHOD_END)
        {
            // Grows from zero to the current scale, and that zero scale is applied immediately.
            animValue.vFrom = Vector3.zero;
            animValue.vTo = trans.localScale;
            animValue.StartAnim();
        }
        else
        {
            // Curves such as Jump, Bounce and Breath in UIAnimCtrl.UpdateScale use only scaleTo,
            // so equal start and end values still animate.
            animValue.vFrom = animValue.vTo = trans.localScale;
        }
    }

	/// <summary>
    /// 根据给出的方法到另一个位置
	/// </summary>
	/// <param name="to">目标值</param>
	/// <param name="method">移动方式</param>
	/// <param name="duration">移动时间</param>
	/// <param name="callback">回调</param>
	public static void StartAnim(int instID, Transform trans, Vector3 to, CurveMethod method, float duration = DEFAULT_ANIM_TIME, VoidDelegate callback = null, bool isloop = false)
	{
        AnimValues animValue = GetNewAnimValues(instID, trans);
        if (duration < 0)
        {
            duration = 0.1f;
        }
		animValue.duration = duration;
        animValue.timerFactor = 1 / duration;
		animValue.timer = 0;
		animValue.method = method;
		animValue.callback = callback;
		needUpdate = true;
		// Starts from the transform's current value and does not call animValue.StartAnim, because
		// nothing needs to be applied first.
		animValue.vFrom = (method < CurveMethod.Scale_EastIn) ? trans.localPosition : trans.localScale;
		animValue.vTo = to;
        animValue.isLoop = isloop;
    }

	/// <summary>
	/// 根据给出的方法从一个值变换到另一个值
	/// </summary>
	public static void StartAnim(int instID, Transform trans, Vector3 from, Vector3 to, CurveMethod method, float duration = DEFAULT_ANIM_TIME, VoidDelegate callback = null, bool isloop = false)
	{
		AnimValues animValue = GetNewAnimValues(instID, trans);
        if (duration < 0)
        {
            duration = 0.1f;
        }
        animValue.duration = duration;
        animValue.timerFactor = 1 / duration;
		animValue.timer = 0;
		animValue.method = method;
		animValue.callback = callback;
		needUpdate = true;
		animValue.vFrom = from;
		animValue.vTo = to;
        animValue.isLoop = isloop;
        // The given from value is applied immediately.
        animValue.StartAnim();
	}

	/// <summary>
	/// 透明度渐变
	/// </summary>
    public static void StartAnim(int instID, Transform trans, float alphaForm, float alphaTo, CurveMethod method, float duration = DEFAULT_ANIM_TIME, VoidDelegate callback = null, bool isloop = false)
    {
        AnimValues animValue = GetNewAnimValues(instID, trans);
        if (duration < 0)
        {
            duration = 0.1f;
        }
        animValue.duration = duration;
        animValue.timerFactor = 1 / duration;
		animValue.timer = 0;
		animValue.method = method;
		animValue.callback = callback;
		needUpdate = true;
		animValue.alphaFrom = alphaForm;
		animValue.alphaTo = alphaTo;
        animValue.isLoop = isloop;
        // AnimValues.StartAnim finds or adds the UIWidget and sets alphaFrom.
        animValue.StartAnim();
    }


    public static void StopAnim(int instID)
    {
        // Runs backwards because StopAnimByIndex removes entries; clearing callback and isLoop
        // makes each match snap to its end and leave the list without notifying anyone.
        for (int i = animList.Count - 1; i >= 0; i--)
        {
            if (animList[i].instID == instID)
            {
                animList[i].callback = null;
                animList[i].isLoop = false;
                StopAnimByIndex(i);
            }
        }
    }

    public static void StopAnimByIndex(int index)
    {
        AnimValues animValue = animList[index];
        // A looping entry restarts from its start values and keeps its callback, which is not
        // invoked.
        if (animValue.isLoop)
        {
            animValue.timer = 0;
            animValue.StartAnim();
        }
        else
        {
            animList.RemoveAt(index);
            // The entry is pooled before StopAnim runs, so a callback that starts a new animation
            // may receive this same object.
            animCacheList.Add(animValue);
            animValue.StopAnim();

            // Turns updating off once the last entry has finished.
            needUpdate = animList.Count > 0;
        }
    }

    void Update() //统一在这里更新动画
    {
        if (needUpdate)
        {
            // Iteration runs backward because StopAnimByIndex removes the current index; a finished
            // animation's callback may stop others (a closing panel's), so the index is kept in the list.
            for (int i = animList.Count - 1; i >= 0; i--)
            {
                // The bound check skips indices past the end after a callback removed several
                // entries.
                if (i < animList.Count && animList[i].UpdateAnim(Main.standardDeltaTime))
                {
                    StopAnimByIndex(i);
                }
            }
        }
    }
}
