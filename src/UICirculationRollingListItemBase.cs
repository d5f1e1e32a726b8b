/*
 * Base for rolling-list items; subclasses override SetData, which here only logs the index.
 */
using UnityEngine;

public class UICirculationRollingListItemBase : MonoBehaviour {
	public virtual void SetData(int dataIndex, object dataList) {
		Debug.LogFormat("UICirculationRollingListItemBase.SetData: dataIndex = {0}", dataIndex);
	}
}
