/*
 * Shows the first lv stars and shifts the row so it stays centred as the count changes. Awake
 * takes the spacing from the first two stars.
 */
using UnityEngine;

public class UIStar : MonoBehaviour {
	public GameObject[] stars;

	private int preLv = 5;
	private float singleStarWidth = 17;

	void Awake() {
		this.singleStarWidth = this.stars[1].transform.localPosition.x - this.stars[0].transform.localPosition.x;
	}

	public void SetStarLv(int lv) {
		for(int i = 0; i < stars.Length; i++) {
			if(i < lv) {
				stars[i].SetActive(true);
			}else {
				stars[i].SetActive(false);
			}
		}
		// Each star removed moves the row half a spacing right; going from 5 to 3 with spacing 17
		// moves it by +17.
		this.transform.localPosition = new Vector3(this.transform.localPosition.x + (this.preLv - lv)*singleStarWidth/2, this.transform.localPosition.y, this.transform.localPosition.z);
		this.preLv = lv;
	}
}
