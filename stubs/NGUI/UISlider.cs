// Stand-in for NGUI's UISlider: a value from 0 to 1 shown by how much of the foreground is filled; calls onChange.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
            if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = v;
            else if (foregroundWidget != null) foregroundWidget.drawRegion = new Vector4(0f, 0f, v, 1f);
            EventDelegate.Execute(onChange);
        }
    }
}
