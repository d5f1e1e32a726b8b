/*
 * Base for dynamic-list item controllers; SetData here only logs the index.
 */
using UnityEngine;

public class UIDynamicListItemCtrlBase : MonoBehaviour {
	public virtual void SetData(int index, object dataList) {
		Debug.Log("UIDynamicListItemCtrlBase.SetData: " + index);
	}
}
