/*
 * Pulses the pointer's scale by sampling animaCurve over a repeating cycle of duration seconds,
 * using unscaled frame time capped at 0.04 s, for as long as the component is enabled.
 */
using UnityEngine;

public class GuidePointerWaitingAnimation : MonoBehaviour 
{
    public AnimationCurve animaCurve;

    public float duration = 1.0f;

    private float timer;

    void Update()
    {
        timer += Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
        float scale = animaCurve.Evaluate(timer / duration);

        if (timer >= duration )
        {
            timer = 0;
        }

        transform.localScale = new Vector3(scale, scale, scale);
    }

    public void Play()
    {
        enabled = true;
    }
    public void Stop()
    {
        enabled = false;
        timer = 0;
    }
}
