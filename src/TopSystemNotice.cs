/*
 * Scrolls a system-horn notice left by moveSpeed each physics step. When its right edge, the
 * position plus textWidth, passes the panel's bottomLeft x, it reports channel 2 finished to
 * UISystemHornPanel and destroys itself. During battle the panel is hidden and movement stops.
 */
using UnityEngine;

public class TopSystemNotice : TopHornNoticeBase
{
    private void FixedUpdate()
    {
        if (!showing)
            return;

        if (UISystemHornPanel.instance != null)
		{
            if (Main.IsInBattle())
            {
                UISystemHornPanel.instance.gameObject.SetActive(false);
            }
            else
            {
                Vector3 newPosition = transform.localPosition + Time.deltaTime * moveSpeed;
                transform.localPosition = newPosition;

                float leftLimit = UISystemHornPanel.instance.bottomLeft.localPosition.x;
                float rightLimit = newPosition.x + textWidth;

                if (rightLimit < leftLimit)
                {
                    showing = false;
                    UISystemHornPanel.instance.OnOneNoticeFinished(2);
                    Destroy(gameObject);
                }
            }
        }
    }
}
