/*
 * A pooled bar that follows a world object: while shown, each LateUpdate places it above its
 * owner, and once the owner is destroyed or inactive it hides itself and goes back to HpSliderMgr.
 */
using UnityEngine;

public class HpSlider : HpSliderBase
{
    public GameObject owner;
    public float yOffset = 100;
    public ESliderType type;
    public UILabel valueLabel;
    private bool show;

    void LateUpdate()
    {
        if (show)
        {
            if (owner != null && owner.activeInHierarchy)
            {
                SetPosition(owner);
            }
            else
            {
                HideSlider();
            }
        }
    }

    private void SetPosition(GameObject obj)
    {
        if (obj != null)
        {
            Vector3 pos = new Vector3(obj.transform.position.x, obj.transform.position.y + yOffset, obj.transform.position.z);
            // The raised world point is projected by the main camera to screen space and back out
            // through the UI camera, with z zeroed to sit on the UI plane.
            Vector3 screenpos = Camera.main.WorldToScreenPoint(pos);
            Vector3 addpos = HpSliderBase.uiCamera.ScreenToWorldPoint(screenpos);
            addpos.z = 0;
            transform.position = addpos;
            transform.localScale = Vector3.one * UIScreenBackgroundDrag.curZoom;
        }
    }

    /// <summary>
    /// Goes to the recycle list and leaves HpSliderMgr's dictionaries, so its owner's next show
    /// takes a bar of its own.
    /// </summary>
    public void HideSlider()
    {
        show = false;
        HpSliderMgr.Recycle(this);
        gameObject.SetActive(false);
        // Cleared only after Recycle, which finds this bar's dictionary entries through owner.
        owner = null;
    }

    public void ShowSlider(GameObject obj, float value, float offsetY, string text = null)
    {
        // 上次的显示如果未完全隐藏
        gameObject.SetActive(true);
        owner = obj;
        show = true;
        yOffset = offsetY;
        // After Init curValue is -1, so the first show always sets the width; an unchanged value
        // returns here, leaving label and width as they are.
        if (curValue == value)
        {
            return;
        }
        if (valueLabel != null)
        {
            valueLabel.text = text;
        }
        SetPercent(value);
    }
}
