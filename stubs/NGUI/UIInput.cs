// Stand-in for NGUI's UIInput: the text typed into a field, shown in its label (the default text while empty).
// There is no keyboard: the code, or the player's person, types into it.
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

    // Selected or left, the field shows what it holds.
    void OnSelect(bool selected) => UpdateLabel();

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }
}
