/*
 * Plays a card flip: the back shrinks to zero width over 0.3 seconds, then the front grows to full
 * size over the next 0.3 seconds, with a sound at the start.
 */
using UnityEngine;

public class TurnCardCtrl : MonoBehaviour {

	public const float TURNCARD_BACKTURN_TIME = 0.3f;
	public const float TURNCARD_FRONTTURN_TIME  = 0.3f;
	
	public Transform cardBack;
	public Transform cardFront;
	
	public static Vector3 CARD_NORMAL_SCALE = Vector3.one;
	public static Vector3 CARD_ZERO_SCALE = new Vector3(0,1,1);
	public void InitUI () {
		cardBack.localScale = CARD_NORMAL_SCALE;
		cardFront.localScale = new Vector3(0,1,1);
		// Cancelling invokes stops a front turn still pending from an earlier flip from firing on
		// the reset card.
		CancelInvoke();
	}

	public void PlayTurnCardAni () {
		InitUI();
		TweenScale.Begin(cardBack.gameObject, TURNCARD_BACKTURN_TIME, CARD_ZERO_SCALE);
		// The delay equals the back tween's length, so the front starts growing once the back is
		// flat.
		Invoke ("TurnFrontCard", TURNCARD_BACKTURN_TIME);
		AudioMgr.PlaySound(200012);
	}

	private void TurnFrontCard() {
		TweenScale.Begin(cardFront.gameObject, TURNCARD_FRONTTURN_TIME, Vector3.one);
	}
}
