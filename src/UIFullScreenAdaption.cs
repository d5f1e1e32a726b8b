/*
 * Repositions an NGUI widget, resizes it, or both, by screen aspect ratio, in the editor as well
 * as at runtime. On start and on each screen resize it recomputes width/height and, if the ratio
 * changed, picks the value set for 4:3, 3:2 or 16:9, or interpolates linearly between the two
 * nearest. Ratios below 4:3 use the 4:3 value and ratios above 16:9 use the 16:9 value. Position
 * values are percentages of an estimated UI width; size values are widths in UI units.
 */
using UnityEngine;

/// <summary>
/// Adapter for iphone5 screen size ('3200/1136=2.817),the iphone5's outlook is a full-screen display.
/// UIFullScreenAdaption simulate a stretch effect by changes the ui's position
/// </summary>
[ExecuteInEditMode]
public class UIFullScreenAdaption : MonoBehaviour 
{
    public const float PERFECT_UI_WIDTH = 960f;
    public const float PERFECT_UI_HEIGHT = 640f;

    public enum EmUIAdaptionType
    {
        pos,
        size,
        both
    }

    public EmUIAdaptionType adaptionType;
    public float percentPos4_3;
    public float percentPos3_2;
    public float percentPos16_9;
    public float width4_3;
    public float width3_2;
    public float width16_9;
    /// <summary>
    /// Starting at 1.5 means that on a 3:2 screen the first DoAdaption returns without changing
    /// anything.
    /// </summary>
    float curScreenRatio = 1.5f;

    float calWidth;
    float curPercentPos;

    UIWidget widget;
    void Start()
    {
        UICamera.onScreenResize += OnScreenSizeChanged;
        widget = gameObject.GetComponent<UIWidget>();
        DoAdaption();
    }



    void OnDestroy()
    {
        UICamera.onScreenResize -= OnScreenSizeChanged;
    }

    void OnScreenSizeChanged()
    {
        DoAdaption();
    }

    void DoAdaption()
    {
        float screenRatio = (float)Screen.width / (float)Screen.height;//分辨率
        if (curScreenRatio == screenRatio)
        {
            return;
        }
        curScreenRatio = screenRatio;
        if (adaptionType == EmUIAdaptionType.pos)
        {
            PosAdaption(screenRatio);
        }
        else if (adaptionType == EmUIAdaptionType.size)
        {
            SizeAdaption(screenRatio);
        }
        else if (adaptionType == EmUIAdaptionType.both)
        {
            PosAdaption(screenRatio);
            SizeAdaption(screenRatio);
        }
    }

    void PosAdaption(float ratio)
    {
        if (ratio >= 1.5f)
        {
            // At 3:2 and wider the UI is treated as 640 units tall, so its width grows with the
            // ratio (16:9 gives about 1137.8); narrower screens keep 960.
            calWidth = PERFECT_UI_HEIGHT * ratio;
        }
        else
        {
            calWidth = PERFECT_UI_WIDTH;
        }
        if (ratio < 1.33333f)
        {
            curPercentPos = percentPos4_3;
        }
        else if (ratio < 1.5f)
        {
            curPercentPos = InterPosByRatio(ratio, 1.33333f, 1.5f, percentPos4_3, percentPos3_2);
        }
        else if (ratio < 1.77777f)
        {
            curPercentPos = InterPosByRatio(ratio, 1.5f, 1.77777f, percentPos3_2, percentPos16_9);
        }
        else
        {
            curPercentPos = percentPos16_9;
        }
        Vector3 widgetPos = transform.localPosition;
        // Converts percent to units: at ratio 1.6 calWidth is 1024 and the interpolation factor is
        // 0.36, so percentPos3_2 = 40 and percentPos16_9 = 45 give 41.8% and x ≈ 428.
        widgetPos.x = calWidth * curPercentPos * 0.01f;
        transform.localPosition = widgetPos;
    }

    void SizeAdaption(float ratio)
    {
        if (widget == null)
        {
            return;
        }
        if (ratio < 1.33333f)
        {
            // The (int) cast truncates; with width3_2 = 200 and width16_9 = 300, a ratio of 1.6
            // gives a width of about 236.
            widget.width = (int)width4_3;
        }
        else if (ratio < 1.5f)
        {
            widget.width = (int)InterPosByRatio(ratio, 1.33333f, 1.5f, width4_3, width3_2);
        }
        else if (ratio < 1.77777f)
        {
            widget.width = (int)InterPosByRatio(ratio, 1.5f, 1.77777f, width3_2, width16_9);
        }
        else
        {
            widget.width = (int)width16_9;
        }
    }

    float InterPosByRatio(float curRatio, float ratioA, float ratioB, float posA, float posB)
    {
        // Not clamped, but callers only pass ratios in [ratioA, ratioB), so percent stays from 0
        // up to 1.
        float percent = (curRatio - ratioA) / (ratioB - ratioA);
        return posA + (posB - posA) * percent;
    }
}
