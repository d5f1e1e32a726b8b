/*
 * Scrolls a player-horn notice left by moveSpeed each physics step. Once its right edge, the
 * position plus textWidth, passes the panel's bottomLeft x, it reports channel 1 finished to
 * UIPlayerHornPanel and destroys itself. During battle the panel is hidden and the notice stops
 * moving.
 */
using UnityEngine;

public class TopPlayerNotice : TopHornNoticeBase
{
    private void FixedUpdate()
    {
        if (!showing)
            return;
        
        if (UIPlayerHornPanel.instance != null)
		{
            if (Main.IsInBattle())
            {
                UIPlayerHornPanel.instance.gameObject.SetActive(false);
            }
            else
            {
                Vector3 newPosition = transform.localPosition + Time.deltaTime * moveSpeed;
                transform.localPosition = newPosition;

                if (UIPlayerHornPanel.instance != null)
                {
                    float leftLimit = UIPlayerHornPanel.instance.bottomLeft.localPosition.x;
                    // Example: x -500 and textWidth 300 give a right edge of -200, which is below
                    // a left limit of -150, so the notice ends.
                    float rightLimit = newPosition.x + textWidth;

                    if (rightLimit < leftLimit)
                    {
                        showing = false;
                        UIPlayerHornPanel.instance.OnOneNoticeFinished(1);
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
