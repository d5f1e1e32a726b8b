/*
 * Drives an MP bar through a shader "_Length" float. SetValue turns MP into a fraction of
 * SHOW_LINE_MAX. It either applies the fraction at once or lets LateUpdate move the shown fraction
 * toward it by CHANGE_DELTA per frame until it lands.
 */
using UnityEngine;

public class PvpMpSlider : MonoBehaviour
{
    public const int SHOW_LINE_MAX = 200;
    public const float CHANGE_DELTA = 0.033f;

    public GameObject foregroundGo;
    Renderer myRenderer;

    private float curValue;
    private float curShowValue;
    private bool playShadowAnim;

    void Awake()
    {
        myRenderer = foregroundGo.GetComponent<Renderer>();
    }

    public void SetValue(int curMp, bool now = false)
    {
        // MP above 200 shows as a full bar.
        if (curMp > SHOW_LINE_MAX)
        {
            curMp = SHOW_LINE_MAX;
        }

        if (now)
        {
            // E.g. curMp 50 gives 50/200 = 0.25.
            curValue = curMp * 1.0f / SHOW_LINE_MAX;
            SetPercent(curValue);
            playShadowAnim = false;
        }
        else
        {
            curValue = curMp * 1.0f / SHOW_LINE_MAX;
            playShadowAnim = true;
        }
    }

    public void SetPercent(float percent)
    {
        curShowValue = percent;
        if (myRenderer != null)
        {
            // Renderer.material makes a per-renderer copy, so renderers sharing the material keep
            // their own length.
            myRenderer.material.SetFloat("_Length", percent);
        }
    }

    void LateUpdate()
    {
        if (playShadowAnim)
        {
            // Example: going from 1.0 down to 0.5 takes 15 steps of 0.033 to reach 0.505; the
            // remaining gap is then under one step, so the next frame snaps to 0.5 and stops.
            float delta = curShowValue - curValue;
            if (delta > CHANGE_DELTA)
            {
                SetPercent(curShowValue - CHANGE_DELTA);
            }
            else if (delta < -CHANGE_DELTA)
            {
                SetPercent(curShowValue + CHANGE_DELTA);
            }
            else
            {
                // Snapping to the exact target avoids overshooting by a partial step.
                SetPercent(curValue);
                playShadowAnim = false;
            }
        }
    }
}
