// Stand-in for NGUI's UIToggle: an on/off value, flipped by a click, that calls onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public bool startsActive;
    bool mIsActive;

    public bool value { get { return mIsActive; } set { Set(value); } }

    void Awake() => mIsActive = startsActive;

    public void Set(bool state)
    {
        if (mIsActive == state) return;
        mIsActive = state;
        EventDelegate.Execute(onChange);
    }

    void OnClick()
    {
        if (enabled) Set(!mIsActive);
    }
}
