/*
 * Ad panel that shows texture 9600001 when opened and closes on any click. A click on the picture
 * itself opens an external web page first.
 */
using UnityEngine;

public class UIADPanel : UIPanelCtrlBase
{
	public UITextureCtrl adPic;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if (adPic != null)
		{
			adPic.SetTexture(9600001);
		}
	}

	protected override void _OnClose()
	{
		base._OnClose();
	}

	public void OnClick()
	{
		CloseClick();
	}

	public void OnPicClick()
	{
		Debug.Log("OnPicClick");
		Application.OpenURL("http://www.shop.example/");
		CloseClick();
	}
}
