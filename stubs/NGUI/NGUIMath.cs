// Stand-in for NGUI's NGUIMath: spring smoothing, index wrapping and the bounds of widgets.
using UnityEngine;

public static class NGUIMath
{
    // How far a spring of this strength gets in deltaTime: 1 - (1 - strength/1000) per millisecond.
    static float SpringLerp(float strength, float deltaTime)
    {
        int ms = Mathf.RoundToInt(Mathf.Min(deltaTime, 1f) * 1000f);
        return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);
    }

    public static Vector2 SpringLerp(Vector2 from, Vector2 to, float strength, float deltaTime) => Vector2.Lerp(from, to, SpringLerp(strength, deltaTime));
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime) => Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));

    public static int RepeatIndex(int val, int max)
    {
        if (max < 1) return 0;
        val %= max;
        return val < 0 ? val + max : val;
    }

    // The box around the active widgets under trans, in trans's own space.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        bool any = false;
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = trans.InverseTransformPoint(w.transform.TransformPoint(w.LocalCorner(i)));
                if (any) b.Encapsulate(v);
                else b = new Bounds(v, Vector3.zero);
                any = true;
            }
        }
        return b;
    }
}
