using UnityEngine;

/// <summary>
/// Fades its panel in from transparent each time it is enabled, then disables itself.
/// </summary>
public class UIFadeInCtrl : MonoBehaviour
{
    public float duration = 0.3f;

    void OnEnable()
    {
        TweenAlpha.Begin(gameObject, duration, 1f).from = 0f;
        enabled = false;
    }
}
