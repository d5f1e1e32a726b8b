// Stand-in for NGUI's TypewriterEffect: shows its label's text a character at a time, then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    /// <summary>
    /// This stub never reads fadeInTime, while NGUI's TypewriterEffect fades each new character in
    /// over this many seconds.
    /// </summary>
    public float fadeInTime;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset;
    float mNextChar;
    bool mReset = true;
    bool mActive;

    public bool isActive => mActive;

    public void ResetToBeginning()
    {
        Finish();
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        Update();
    }

    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (!mReset)
        {
            mCurrentOffset = mFullText.Length;
            mLabel.text = mFullText;
        }
        EventDelegate.Execute(onFinished);
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    void Update()
    {
        if (!mActive) return;
        if (mReset)
        {
            mReset = false;
            mLabel = GetComponent<UILabel>();
            mFullText = mLabel.text;
            mCurrentOffset = 0;
            mNextChar = 0f;
        }
        while (mCurrentOffset < mFullText.Length && mNextChar <= RealTime.time)
        {
            int tag = NGUIText.TagLength(mFullText, mCurrentOffset);
            mCurrentOffset += tag > 0 ? tag : 1;
            if (tag > 0) continue;
            float delay = 1f / Mathf.Max(charsPerSecond, 1);
            mNextChar = mNextChar == 0f ? RealTime.time + delay : mNextChar + delay;
        }
        mLabel.text = mFullText.Substring(0, mCurrentOffset);
        if (mCurrentOffset < mFullText.Length) return;
        mActive = false;
        EventDelegate.Execute(onFinished);
    }
}
