/*
 * Grid cell component that keeps its data index and size and forwards click or press events to a
 * handler object by message name. SetCallback keeps only one of the two names set at a time.
 * Subclasses fill in SetInfo and SetSelectedState.
 */
using UnityEngine;

public class UISuperGridItemCtrl:MonoBehaviour
{
	public int nDataIndex;
	public float cellWidth;
	public float cellHeight;
	public GameObject handleObject;
	public string pressFunctionName;
	public string clickFunctionName;
	
	/// <summary>
	/// A null fun clears both names, so no event is forwarded.
	/// </summary>
	public void SetCallback(GameObject handle,string fun = null,bool isClickFun = true ){
		
		handleObject = handle;
		if(isClickFun){
			
			clickFunctionName = fun;
			pressFunctionName = null;
		}
		else{
			clickFunctionName = null;
			pressFunctionName = fun;
		}
	}
	
	public virtual void OnClick()
	{
		if (handleObject!= null && clickFunctionName!=null) {
			// DontRequireReceiver makes a missing handler method a silent no-op.
			handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);	
		}
	}
	public virtual void OnPress(bool pressed)
	{
		if (handleObject!= null && pressFunctionName!=null) {
			// The pressed flag is not passed on, so the handler gets this item on both press and
			// release.
			handleObject.SendMessage(pressFunctionName, this, SendMessageOptions.DontRequireReceiver);	
		}
	}
	
	public virtual void SetInfo(UISuperGridItemInfo data){
		
	}
	
	public virtual void SetSelectedState(bool tf){
	
	}
}

[SerializeField]
public class UISuperGridItemInfo{
	
	public object mDataBase;
	public bool bSelectedState = false;
	public Vector3 mPosition = Vector3.zero;
	
	
	
}
