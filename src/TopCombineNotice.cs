/*
 * Keeps a combined-horn notice on screen for five seconds of non-battle time, then slides it up 80
 * units while fading it out. After 0.3 s it tells UICombineHornPanel that channel 0 has finished
 * and destroys itself. During battle the panel is hidden and the timer does not advance.
 */
using UnityEngine;

public class TopCombineNotice : TopHornNoticeBase
{
    private float timer;
    private void Update()
    {
        if (!showing)
            return;

        if (UICombineHornPanel.instance != null)
        {
            if (Main.IsInBattle())
            {
                UICombineHornPanel.instance.gameObject.SetActive(false);
            }
            else
            {
                timer += Time.deltaTime;
                if (timer > 5.0f)
                {
                    timer = 0.0f;
                    showing = false;
                    TweenPosition.Begin(gameObject, 0.2f, new Vector3(0.0f, 80.0f, 0.0f));
                    TweenAlpha.Begin(gameObject, 0.15f, 0.0f);
                    // showing is cleared first so Update stops counting while the tweens run.
                    TweenFunction.Begin(gameObject, 0.3f, MoveUpText);
                }
            }
        }
    }

    private void MoveUpText()
    {
        UICombineHornPanel.instance.OnOneNoticeFinished(0);
        Destroy(gameObject);
    }
}
