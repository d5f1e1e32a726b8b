/*
 * Lets the player type a redemption code and send it with CdkCGMessage. An empty field pops a
 * localized error. CDKError pops the text whose key is "CDKError" followed by the message's
 * cdkCode.
 */
using UnityEngine;

public class CDKPanel : UIPanelCtrlBase
{
	public static CDKPanel instance;
	public UIInput inputExchange;
	public UITextureCtrl roleImage;
  protected override void _OnOpen(params object[] obj)
	{
		// instance is reassigned on every open.
		instance = this;
		base._OnOpen();
		if(roleImage!=null)roleImage.SetTexture(9000046);
    }
	
	public void OnButtonExchange()
	{
		if (inputExchange != null &&inputExchange.value != string.Empty)
		{
			CdkCGMessage.CG_Draw_Cdk(inputExchange.value);
		}else{
			UIPopTipsManager.PopText(StormLocalization.Get("CDKError"+2));
		}
	}
	
	public void CDKError(GC_Draw_Cdk_Msg msg){
		string error = StormLocalization.Get("CDKError"+msg.cdkCode);
		UIPopTipsManager.PopText(error);
	}
	
	public void OnCloseButton()
	{
		inputExchange.value = string.Empty;
		CloseClick();
    }
	
	void OnClick()
    {
        CloseClick();
    }
}
