/*
 * Tints every widget in ctrlArray with one color; SetBtnGray uses half-brightness gray for the
 * gray state and white otherwise.
 */
using UnityEngine;

public class UISetWidgetsColorCtrl : MonoBehaviour {
	public UIWidget[] ctrlArray;
	
	public void SetColor(float r, float g, float b, float a) {
		Color c = new Color(r, g, b, a);
		for (int i = 0; i < ctrlArray.Length; i++) {
			ctrlArray[i].color = c;
		}
	}
	public void SetBtnGray(bool isGray) {
		if (isGray) {
			SetColor(0.5f, 0.5f, 0.5f, 1f);
		} else {
			SetColor(1f, 1f, 1f, 1f);
		}
	}
}
