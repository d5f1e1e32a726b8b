/*
 * Shows a message with one or two buttons. When one is pressed, it notifies the caller by
 * SendMessage on a given GameObject with a stored method name, by a delegate set through
 * SetClickFunc, or both. Awake wires both buttons to Sure and Cancel by name. _OnClose clears the
 * names and delegates, so SetClickFunc has to be called again each time the panel is shown.
 */
using UnityEngine;
using System;

public class UILogPanel : UIPanelCtrlBase
{
	private static UILogPanel instance;

	public delegate void handlefunc();
	
	public UILabel logText;
	public UIButton3 OKBtn;
	public UILabel OKBtnLabel;
	public UIButton3 CancelBtn;
	public UILabel CancelBtnLabel;
	GameObject HandleOppObj;
	string sureFunName;
	string cancelFunName;
	handlefunc okFunc;
	handlefunc cancelfunc;

	public static UILogPanel GetInstance ()
	{
		return instance;
	}
	
	void Awake ()
	{
		instance = this;
		this.gameObject.SetActive (false);
		OKBtn.AddHandleFunction (this.gameObject, "Sure");
		CancelBtn.AddHandleFunction (this.gameObject, "Cancel");
	}
	
	public void Sure ()
	{
		// The target, name and delegate are copied before CloseClick, so they are still in hand if
		// closing runs _OnClose, which nulls those fields.
		GameObject handleObj = this.HandleOppObj;
		string sfunName = this.sureFunName;
		handlefunc ofunc = this.okFunc;
		this.CloseClick ();
		if (handleObj != null && !string.IsNullOrEmpty (sfunName)) {
			handleObj.SendMessage (sfunName);
		}
		if (ofunc != null) {
			ofunc ();
		}
	}
	
	public void Cancel ()
	{
		// Unlike Sure, the handlers run before closing, while the fields are still set.
		if (this.HandleOppObj != null && !string.IsNullOrEmpty (this.cancelFunName)) {
			this.HandleOppObj.SendMessage (this.cancelFunName);
		}
		if(this.cancelfunc != null)
		{
			this.cancelfunc ();
		}
		this.CloseClick ();
	}
	
	protected override void _OnOpen (params System.Object[] obj)
	{
		base._OnOpen(obj);
		// With five or more arguments, obj[4] and, if present, obj[5] are read as button labels. Otherwise the
		// default labels are used.
		if (obj.Length < 5) {
			// obj[0] is the text, obj[1] the handler object, and obj[2] and obj[3] the OK and
			// Cancel method names.
			this.ShowNotice ((string)obj [0], (GameObject)obj [1], (string)obj [2], (string)obj [3]);
		} else {
			this.ShowNotice ((string)obj [0], (GameObject)obj [1], (string)obj [2], (string)obj [3], (string)obj [4], obj.Length > 5 ? (string)obj [5] : "");
		}
	}
	
	protected override void	_OnClose ()
	{
		base._OnClose();
		this.okFunc = null;
		this.cancelfunc = null;
		this.sureFunName = null;
		this.cancelFunName = null;
	}
	
	public void ShowNotice (string info, GameObject HandleObj, string OkFuncName, string CancelFuncName, string oKButtonLabelText = "", string cancelButtonText= "")
	{
		this.gameObject.SetActive(true);
		CancelBtn.gameObject.SetActive(true);
		this.HandleOppObj = HandleObj;
		this.logText.text = info;
		// Only an exactly empty cancel name gives the single-button layout; a null name keeps two
		// buttons.
		if (CancelFuncName == string.Empty) {
			this.SetType (ENoticPanelType.SingleBtn);		//执行了一次赋值上面也用到
		} else {
			this.SetType (ENoticPanelType.DoubleBtn);		//执行了两次赋值上面也用到
		}
		this.sureFunName = OkFuncName;
		this.cancelFunName = CancelFuncName;

		// Empty or null label text falls back to the localized OK and Cancel strings.
		OKBtnLabel.text = string.IsNullOrEmpty(oKButtonLabelText) ? StormLocalization.GetGULK("Id_General_Ok") : oKButtonLabelText;
		CancelBtnLabel.text = string.IsNullOrEmpty(cancelButtonText) ? StormLocalization.GetGULK("Id_General_Cancel") : cancelButtonText;
	}
	
	public void SetClickFunc (handlefunc okfunc, handlefunc cancelfunc)
	{
		this.okFunc = okfunc;
		this.cancelfunc = cancelfunc;
	}
	
	private void SetType (ENoticPanelType p_type)		//绘制按钮的样式
	{
		if (p_type == ENoticPanelType.SingleBtn) {
			this.OKBtn.transform.localPosition = new Vector3 (0f, -129f, 0f);
			this.CancelBtn.gameObject.SetActive (false);
		} else if (p_type == ENoticPanelType.DoubleBtn) {
			this.CancelBtn.gameObject.SetActive (true);
			this.CancelBtn.transform.localPosition = new Vector3 (-128f, -129f, 0f);
			this.OKBtn.transform.localPosition = new Vector3 (128f, -129f, 0);
		}
	}
}
