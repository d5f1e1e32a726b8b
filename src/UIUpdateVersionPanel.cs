/*
 * Shows a persistent one- or two-button notice. Awake keeps the object across scene loads, stores
 * the instance, hides it and wires the buttons to Sure and Cancel. ShowNotice, called directly or
 * through _OnOpen, sets the text and labels, records a target object with OK and cancel method
 * names, and picks the layout. SetClickFunc adds optional delegates. A click sends the named
 * method to the target and calls the matching delegate, and _OnClose clears the stored names and
 * delegates.
 */
using UnityEngine;

public class UIUpdateVersionPanel : UIPanelCtrlBase
{
    public delegate void handlefunc();

    public UILabel logText;

    public UIButton3 OKBtn;

    public UILabel OKBtnLabel;

    public UIButton3 CancelBtn;

    public UILabel CancelBtnLabel;

    public UIScrollView scrollviewTexture;
    //句柄对象
    private GameObject HandleOppObj;
    //确认方法名
    private string sureFunName;
    //取消方法名
    private string cancelFunName;

    private handlefunc okFunc;
    private handlefunc cancelfunc;

    private static UIUpdateVersionPanel instance;


    public static UIUpdateVersionPanel GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this.gameObject);
        instance = this;
        instance.gameObject.SetActive(false);
        OKBtn.AddHandleFunction(this.gameObject, "Sure");
        CancelBtn.AddHandleFunction(this.gameObject, "Cancel");
    }

    public void Sure()
    {
        // The target, name and delegate are copied before CloseClick, so they are used as they
        // stood at click time even if closing clears the fields.
        GameObject handleObj = HandleOppObj;
        string funName = sureFunName;
        handlefunc handFunc = okFunc;
        CloseClick();
        if (handleObj != null && !string.IsNullOrEmpty(funName))
            handleObj.SendMessage(funName);

        if (handFunc != null)
        {
            handFunc();
        }
    }

    public void Cancel()
    {
        // Cancel runs its handlers before closing, so it can read the fields directly.
        if (HandleOppObj != null && !string.IsNullOrEmpty(cancelFunName))
            HandleOppObj.SendMessage(cancelFunName);
        if (cancelfunc != null)
        {
            cancelfunc();
        }
        CloseClick();
    }

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		// Expects 4 arguments, 5 with an OK label, or 6 with both labels.
		if (obj.Length < 5)
         {
            ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3]);
         }
         else
         {
             ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3], (string)obj[4], obj.Length > 5 ? (string)obj[5] : "");
         }
    }

	protected override void _OnClose ()
	{
		base._OnClose ();
		okFunc = null;
		cancelfunc = null;
		sureFunName = null;
		cancelFunName = null;
	}

	public void ShowNotice(string info, GameObject HandleObj, string OkFuncName, string CancelFuncName, string oKButtonLabelText = "", string cancelButtonText="")
	{
		this.gameObject.SetActive(true);
		// Shown here, then hidden again by SetType when the layout has one button.
		CancelBtn.gameObject.SetActive(true);
		HandleOppObj = HandleObj;
		logText.text = info;
		scrollviewTexture.ResetPosition();
		//滚动条复位
		if (CancelFuncName == string.Empty)
		{
			SetType(ENoticPanelType.SingleBtn);
		}
		else
		{
			SetType(ENoticPanelType.DoubleBtn);
		}

		sureFunName = OkFuncName;
		cancelFunName = CancelFuncName;
		// Empty or null labels fall back to the localized general OK and Cancel texts.
		OKBtnLabel.text = string.IsNullOrEmpty(oKButtonLabelText) ? StormLocalization.GetGULK("Id_General_Ok") : oKButtonLabelText;
		CancelBtnLabel.text = string.IsNullOrEmpty(cancelButtonText) ? StormLocalization.GetGULK("Id_General_Cancel") : cancelButtonText;



	}

    public void SetClickFunc(handlefunc okfunc, handlefunc cancelfunc)
    {
        this.okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }



	private void SetType(ENoticPanelType p_type)
    {
        switch (p_type)
        {
            case ENoticPanelType.SingleBtn:
				// The single layout centres OK. The double layout puts cancel at x -130 and OK at
				// x 130.
				this.OKBtn.transform.localPosition = new Vector3 (0f, -120f, 0f);
				this.CancelBtn.gameObject.SetActive(false);
                break;
            case ENoticPanelType.DoubleBtn:
				this.CancelBtn.gameObject.SetActive(true);
				this.CancelBtn.transform.localPosition = new Vector3 (-130f, -120f, 0f);
				this.OKBtn.transform.localPosition = new Vector3 (130f, -120f, 0f);
                break;
            default:
                break;
        }
    }
}
