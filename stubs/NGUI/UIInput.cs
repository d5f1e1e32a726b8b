// Stand-in for NGUI's UIInput: the text typed into a field, shown in its label (the default text while empty).
// There is no keyboard, so nothing is typed or submitted but by the code.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";
    [SerializeField] string mDefaultText = "";

    public string defaultText { get { return mDefaultText; } set { mDefaultText = value; UpdateLabel(); } }

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value ?? "";
            UpdateLabel();
            EventDelegate.Execute(onChange);
        }
    }

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }
}
