/*
 * Plays a short pop-in scale animation on a combo label. Init resets the timer and step, and each
 * Update moves one step along sizeSeq once the elapsed time passes the matching timeSeq entry.
 */
using UnityEngine;

public class BattleBehaviorCombo : MonoBehaviour
{
	public UILabel labelCombo;
	public Transform labelTransfrom;

	public static float[] sizeSeq = { 1.4f, 1.8f, 2f, 1.5f, 0.8f, 1f };
	public static float[] timeSeq = { 0.033f, 0.066f, 0.100f, 0.133f, 0.166f, 0.200f };

	public const float lifeTime = 1;
	public const float fadeoutStartTime = 0.7f;

	public float myTimer;
	public int myFrame;

	public void Init(UILabel label)
	{
		labelCombo = label;
		labelCombo.alpha = 1;
		labelTransfrom = labelCombo.transform;
		labelTransfrom.transform.localScale = Vector3.one * sizeSeq[0];
		myTimer = 0;
		myFrame = 0;
		gameObject.SetActive(true);
	}

	void Update()
	{
		myTimer += Time.deltaTime;
	
		if (myTimer < lifeTime) {
			// At most one step per frame. For example, with myTimer at 0.07 and myFrame at 1, 0.07
			// > timeSeq[1] = 0.066, so the scale becomes sizeSeq[2] = 2. It stops at sizeSeq[5] =
			// 1.
			if (myFrame < sizeSeq.Length - 1 && myTimer > timeSeq[myFrame])
			{
				myFrame++;
				labelTransfrom.localScale = Vector3.one * sizeSeq[myFrame];
			}		
		}
	}
}
