/*
 * Draws a bar as a UISprite whose width is a fraction of the width it had in Awake, plus an
 * optional shadow sprite that trails behind. SetPercent moves the main sprite at once; ShowShadow
 * then lets Update shrink the shadow toward curValue at SHADOW_CHANGE_SPEED per unscaled second
 * until it meets it. Values are fractions of the full bar, and -1 after Init means none has been
 * set.
 */
using UnityEngine;

public class HpSliderBase : MonoBehaviour
{
    public UISprite sprProgress;
    public UISprite sprProgressShadow;
    public int fullWidth;
    int minWidth;
    
    public const float SHADOW_CHANGE_SPEED = 1.0f;
    public float curValue;
    public float shadowValue;
    public bool playShadowAnim = false;

    static Camera _uiCamera;
    public static Camera uiCamera
    {
        get
        {
            // Fetched once and cached in a static field shared by every bar.
            if (_uiCamera == null)
            {
                _uiCamera = UIPanelManagerLocal.instance.GetUICamera();
            }
            return _uiCamera;
        }
    }

	// Use this for initialization
	void Awake () {
        if (sprProgress == null)
        {
            sprProgress = GetComponentInChildren<UISprite>();
        }
        fullWidth = sprProgress.width;
        minWidth = sprProgress.minWidth;
        Init();
	}

    public virtual void Init()
    {
        playShadowAnim = false;
        // -1 differs from any real fraction, so HpSlider.ShowSlider never treats the first value
        // as unchanged.
        curValue = -1;
        shadowValue = -1;
    }

    void Update()
    {
        if (playShadowAnim)
        {
            // Example: shadow 0.8, current 0.5, a 0.1 s frame: the step of 0.1 brings the shadow
            // to 0.7; once the gap is no bigger than a step, or the shadow is not above current,
            // it snaps to current and the animation stops.
            float diff = shadowValue - curValue;
            if (diff > 0)
            {
                float shadowDiff = Time.unscaledDeltaTime * SHADOW_CHANGE_SPEED;
                if (diff > shadowDiff)
                {
                    SetShadowPercent(shadowValue - shadowDiff);
                    return;
                }
            }
            SetShadowPercent(curValue);
            playShadowAnim = false;
        }
    }

    public void SetPercent(float percent)
    {
        curValue = percent;
        SetWidth(sprProgress, percent);
    }

    public void SetShadowPercent(float percent)
    {
        if (sprProgressShadow == null)
        {
            return;
        }
        shadowValue = percent;
        SetWidth(sprProgressShadow, percent);
    }

    public void ShowShadow()
    {
        if (sprProgressShadow == null)
        {
            return;
        }
        if (shadowValue > curValue)
        {
            playShadowAnim = true;
        }
    }

    public void HideShadow()
    {
        if (sprProgressShadow == null)
        {
            return;
        }
        // Aligning the values means a later ShowShadow animates only after curValue drops below
        // this point.
        shadowValue = curValue;
        if (sprProgressShadow.gameObject.activeInHierarchy)
        {
            sprProgressShadow.gameObject.SetActive(false);
        }
    }

    void SetWidth(UISprite sprite, float percent)
    {
        // Zero or below hides the sprite rather than giving it zero width.
        if (percent <= 0)
        {
            if (sprite.gameObject.activeInHierarchy)
            {
                sprite.gameObject.SetActive(false);
            }
            return;
        }
        if (!sprite.gameObject.activeInHierarchy)
        {
            sprite.gameObject.SetActive(true);
        }
        int curWidth;
        curWidth = (int)(percent * fullWidth);
        // Example: fullWidth 200 at 0.3 gives 60; widths above the sprite's minWidth use Sliced,
        // smaller ones Simple.
        if (curWidth > minWidth)
        {
            sprite.type = UIBasicSprite.Type.Sliced;
        }
        else
        {
            sprite.type = UIBasicSprite.Type.Simple;
        }
        sprite.width = curWidth;
    }
}
