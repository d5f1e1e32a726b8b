/*
 * Holds Inspector-assigned NGUI references for an equipment display, with no behaviour of its own.
 */
using UnityEngine;

public class UIOtherEquipCtrl : MonoBehaviour {
	public UIImageCtrl iconImg;
	public GameObject star;
	public UILabel level;
	public UILabel lv;
	public UILabel ename;
	public UISprite qualitySprite;
}
