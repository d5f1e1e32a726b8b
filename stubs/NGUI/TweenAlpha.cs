// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's panel, or else of its widget.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>
    /// Unlike NGUI's TweenAlpha, which can also fade a SpriteRenderer or a renderer's material,
    /// this stub fades only a UIPanel on the object or else the first UIWidget found under it.
    /// </summary>
    float value
    {
        get
        {
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) return p.alpha;
            UIWidget w = GetComponentInChildren<UIWidget>();
            return w != null ? w.alpha : 1f;
        }
        set
        {
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) { p.alpha = value; return; }
            UIWidget w = GetComponentInChildren<UIWidget>();
            if (w != null) w.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) => value = Mathf.Lerp(from, to, factor);

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
