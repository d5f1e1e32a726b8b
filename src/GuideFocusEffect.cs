/*
 * Plays a focus mask that shrinks the material's _MaskRadius from the start radius given to Play
 * down to 0.01 over focusTime. It then waits closeDelayTime and hides the renderer. Play restarts
 * the effect; Stop jumps the timer past both phases. Frame time is unscaled and capped at 0.04 s.
 */
using UnityEngine;

public class GuideFocusEffect : MonoBehaviour {

    public MeshRenderer effectRenderer;

    public float focusTime = 0.5f;
    public float closeDelayTime = 0.2f;

    public bool testBtn;
    public float testRadious;
    
    float timer;
    private float deltaTime
    {
        get
        {
            return Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
        }
    }
    float startRoundRadious;
    void Update()
    {
        if (timer < focusTime)
        {
            timer += deltaTime;
            // Linear shrink: with a start radius of 1, focusTime 0.5 and a timer of 0.25, the
            // value is 0.01 + 0.99 * 0.5 = 0.505. It is held at 0.01 once the timer passes
            // focusTime.
            float value = 0.01f + (startRoundRadious - 0.01f) * (focusTime - timer) / focusTime;
            if (value < 0.01f)
            {
                value = 0.01f;
            }
            effectRenderer.material.SetFloat("_MaskRadius", value);

        }
        else if (timer < (focusTime + closeDelayTime))
        {
            timer += deltaTime;
            if (timer >= (focusTime + closeDelayTime))
            {
                effectRenderer.gameObject.SetActive(false);
            }
        }
        if (testBtn)
        {
            Play(testRadious);
            testBtn = false;
        }
    }

    public void Play(float _startRoundRadious)
    {
        effectRenderer.gameObject.SetActive(true);
        startRoundRadious = _startRoundRadious;   
        timer = 0;
    }
    
    public void Stop()
    {
        // With the timer past both phases, Update changes nothing until Play resets it.
        timer = focusTime + closeDelayTime;
        effectRenderer.gameObject.SetActive(false);
    }
}
