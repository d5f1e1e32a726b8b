/*
 * Draws a two-layer bar for a value of up to 120, measured in cells of 10 units, and eases the
 * shown value toward the last value set. SetValue clamps the target and moves the thumb marker
 * whenever the max changes. It then either snaps the bar or sets isChanging, so that Update steps
 * the shown value at a fixed rate until it reaches the target. SetCurShow sizes both sprites.
 * Awake has to run before SetValue, because it caches the widths that every later call uses.
 */
using UnityEngine;

/// <summary>
/// Slider effect ctrl.
/// Set the value of slider.
/// </summary>
public class SliderEffectCtrl : MonoBehaviour {
    // The refresh speed of mp changing.
    public const int VALUE_MAX              = 120;
    public const int VALUE_MAX_CELL         = 60;

    public const int VALUE_PER_CELL         = 10;

    public const float CHANGE_SLIDER_SPEED  = 40f;
    public const float CHANGE_ALPHA_SPEED   = 0.5f;
    public const float changeHeight         = 0.1f;

    public const string    PVP_NUQI_YELLOW  = "nuqi";
    public const string    PVP_NUQI_BROWN   = "nuqi_01";
    public const string    PVP_NUQI_RED     = "nuqi_2";

    // All controls.
    public UISprite uiForeground;
    public UISprite uiForegroundBg;
    public UISprite uiBackground;
    public UISprite uiThumb;

    // Prev value.
    int fullWidth;
    int unitWidthOfForeground;
    int unitHeightOfForeground;
    Vector3 startPosOfThumb;

    // Values.
    float curValue;     // The value has been set.
    float curShowValue; // The value that currently is displayed.
    int maxShowValue;
    bool isChanging;    // Is displayed value changing.

    private void Awake() {
        fullWidth = uiForeground.width;
        // Pixel width of one 10-unit cell, taken from the designed full width that stands for 60
        // units; for example, a 300-pixel foreground gives 300 * 10 / 60 = 50. Integer division
        // drops any remainder.
        unitWidthOfForeground = fullWidth * VALUE_PER_CELL / VALUE_MAX_CELL;
        // The height comes from the atlas sprite rather than the widget, and every resize reuses
        // it, so only the width ever changes.
        unitHeightOfForeground = uiForeground.GetAtlasSprite().height;
        startPosOfThumb = uiThumb.transform.localPosition;
    }

    private void Update() {
        
        if (isChanging) {
            float value = curValue - curShowValue;
            // Uses unscaled time, so the bar keeps easing while the time scale is changed or zero;
            // at 40 units per second, a 0.5 second frame moves 20 units.
            float change = CHANGE_SLIDER_SPEED * Time.unscaledDeltaTime;

            if (value > 0f) {
                // When the step would pass the target, the bar snaps to curValue and the easing
                // stops.
                if (change > value) {
                    SetCurShow(curValue);
                    isChanging = false;
                }
                else {
                    SetCurShow(curShowValue + change);
                }
            }
            else {
                // This branch also takes a zero difference, because the check is >=, so an
                // unchanged value ends the easing on the first frame.
                if (change >= -value) {
                    SetCurShow(curValue);
                    isChanging = false;
                }
                else {
                    SetCurShow(curShowValue - change);
                }
            }          
        }
    }

    // Set current show.
    public void SetCurShow(float value) {
        curShowValue = value;
        int bgWidth = 0;
        // Up to 60, a yellow bar sits over a brown layer as wide as the max; above 60, the excess
        // is drawn in red over a full-width yellow layer. For example, with 50-pixel cells a value
        // of 90 draws 30 units of red at 150 pixels over a 300-pixel yellow layer.
        if (value > 60) {
            value = value - 60;
            uiForeground.spriteName = PVP_NUQI_RED;
            uiForegroundBg.spriteName = PVP_NUQI_YELLOW;
            bgWidth = unitWidthOfForeground * VALUE_MAX_CELL / VALUE_PER_CELL;
        }
        else {
            uiForeground.spriteName = PVP_NUQI_YELLOW;
            uiForegroundBg.spriteName = PVP_NUQI_BROWN;
            bgWidth = unitWidthOfForeground * maxShowValue / VALUE_PER_CELL;
        }
        
        uiForeground.SetDimensions(
            (int)(unitWidthOfForeground * value / VALUE_PER_CELL), unitHeightOfForeground);
        uiForegroundBg.SetDimensions(bgWidth, unitHeightOfForeground);
    }

    // Set current value.
    public void SetValue(int curMp, int maxMp, bool now = false) {
        // Only the upper bound is clamped; a negative value passes through unchanged.
        if (curMp > VALUE_MAX) curMp = VALUE_MAX;

        // The thumb moves only when the max changes; a max of 0 hides it, but it is still
        // repositioned.
        if (maxShowValue != maxMp) {
            maxShowValue = maxMp;

            if (maxShowValue == 0) {
                uiThumb.gameObject.SetActive(false);
            }
            else {
                uiThumb.gameObject.SetActive(true);
            }

            int width = unitWidthOfForeground * maxShowValue / VALUE_PER_CELL;           
            // The thumb moves away from its starting x in the direction of that x's sign; for
            // example, a start of -20 with a max of 40 and 50-pixel cells gives -20 - 200 = -220.
            if (startPosOfThumb.x > 0) {
                uiThumb.transform.localPosition = new Vector3(startPosOfThumb.x + width, startPosOfThumb.y, startPosOfThumb.z);
            }
            else {
                uiThumb.transform.localPosition = new Vector3(startPosOfThumb.x - width, startPosOfThumb.y, startPosOfThumb.z);
            }
        }

        curValue = curMp;
        // With now set, the bar jumps straight to the value and any easing in progress is
        // cancelled.
        if (now) {
            SetCurShow(curMp);
            isChanging = false;
        }
        else {
            isChanging = true;
        }
    }
}
