/*
 * Animates a damage number's scale through sizeSeq on the given transform, stepping at most once
 * per frame when the elapsed time passes timeSeq, then deactivates its own GameObject after
 * lifeTime seconds.
 */
using UnityEngine;

public class BattleBehaviorDamage : MonoBehaviour
{
	public static float[] sizeSeq = { 1.4f, 2f, 1.2f, 1f };
	public static float[] timeSeq = { 0.033f, 0.066f, 0.100f, 0.133f };

	public float myTimer;
	public int myFrame;
	public Transform damageTransform;

	public float lifeTime = 1.2f;

	public void Init(Transform trans)
	{
		damageTransform = trans;
		damageTransform.localScale = Vector3.one * sizeSeq[0];
		myTimer = 0;
		myFrame = 0;
		gameObject.SetActive(true);
	}

	void Update()
	{
		myTimer += Time.deltaTime;
		if (myTimer < lifeTime) {
			// Stepping stops at the last entry, sizeSeq[3] = 1, so the number settles at normal
			// size.
			if (myFrame < sizeSeq.Length - 1 && myTimer > timeSeq[myFrame])
			{
				myFrame++;
				damageTransform.localScale = Vector3.one * sizeSeq[myFrame];
			}
		} else
			gameObject.SetActive(false);		
	}
}
