// Stand-in for NGUI's UITweener: moves a value from its start to its end over duration seconds of real time,
// one step each frame, then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mDuration;
    float mAmountPerDelta = 1000f;
    float mFactor;

    float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    void Update()
    {
        // Here a tween is always linear, runs on real time and plays once, while NGUI's UITweener
        // also applies its start delay, animation curve, easing method and loop or ping-pong
        // style, and can follow scaled time.
        mFactor += amountPerDelta * RealTime.deltaTime;
        if (duration == 0f || mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished) => OnUpdate(Mathf.Clamp01(factor), isFinished);

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta) * (forward ? 1f : -1f);
        enabled = true;
        Update();
    }

    public void ResetToBeginning()
    {
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.enabled = true;
        return comp;
    }
}
