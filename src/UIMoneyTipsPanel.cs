/*
 * Shows a confirmation dialog for running short of, or spending, copper or gold. ShowPanel opens
 * the global panel. InitPanel stores the caller's target object and method name, writes the
 * localized message and binds OK to one handler chosen by notice type. The handlers either jump to
 * the recharge or collect-coin panels or, for a confirmed cost, send the stored method name to the
 * stored object. Closing goes through CloseMoneyPanel, which clears the stored target.
 */
using UnityEngine;

public class UIMoneyTipsPanel : UIPanelCtrlBase
{
	/// <summary> 提示内容  </summary> 
	public UILabel contentLabel;
	/// <summary> 免消费复选框  </summary> 
	public UIToggle checkButton;
	/// <summary> 确认按钮  </summary> 
	public UIButton okButton;
	/// <summary> 确认按钮文字  </summary> 
	public UILabel okLabel;
	/// <summary> 取消按钮  </summary> 
	public UIButton cancelBuntton;
	/// <summary> 确认按钮句柄对象  </summary> 
	private GameObject mhandleObj;
	/// <summary> 确认按钮句柄方法名  </summary> 
	private string mhandleFun;
    

	#region Public Interface

	//静态显示方法 方便显示
	public static void ShowPanel(ENoticType noticType, int costNum, bool showCheckBtn, GameObject handleObj = null, string handleFun = null)
	{
		// If opening returns null or another panel type, nothing is initialised.
		UIMoneyTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/UIMoneyTipsPanel") as UIMoneyTipsPanel;
		if (null != panel)
		{
			panel.InitPanel(noticType, costNum, showCheckBtn, handleObj, handleFun);
		}
	}
	
	//初始化面板
	private void  InitPanel(ENoticType noticType, int costNum, bool showCheckBtn, GameObject handleObj, string handleFun)
    {
        mhandleObj = handleObj;
        mhandleFun = handleFun;
		SetContent(noticType, costNum);
		SetCheckBtnState(showCheckBtn);
	}
	
	protected override void _OnClose()
	{
	}

	#endregion

	#region Data Handle

	/// <summary>
	/// 设置提示信息 提示信息分四种类型
	/// COIN_LESS //铜钱不足
	/// GOLD_LESS //元宝不足
	/// COIN_ENOUGH //花费铜钱提示
	/// GOLD_ENOUGH //花费元宝提示
	/// </summary>
	private void SetContent(ENoticType noticType, int costNum)
	{
		okButton.onClick.Clear();
		// A notice type outside these four leaves OK with no handler and keeps the labels from the
		// previous use.
		if (noticType == ENoticType.CoinLess)
		{
			contentLabel.text = StormLocalization.Get("MoneyNotic_CoinLess");
			TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 铜钱不足，是否前往聚宝盆功能快速获取铜钱");
			// onClick.Add appends; the list is cleared above, so a reused pooled panel keeps only
			// this delegate on OK.
			okButton.onClick.Add(new EventDelegate(this, "GoToColectCoin"));
			okLabel.text = StormLocalization.Get("MoneyNotic_Jump");
		}
		else if (noticType == ENoticType.GoldLess)
		{
			contentLabel.text = StormLocalization.Get("MoneyNotic_GoldLess");
			TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 哎呀，元宝不够用了，要不要去充一点");
			okButton.onClick.Add(new EventDelegate(this, "Recharge"));
			okLabel.text = StormLocalization.Get("MoneyNotic_Rechagre");
		}
		else if (noticType == ENoticType.CoinEnough)
		{
			// The localized template has a {0} slot that is filled with costNum.
			contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_CoinEnough"), costNum);
			TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费铜钱");
			okButton.onClick.Add(new EventDelegate(this, "SureCost"));
			okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
		}
		else if (noticType == ENoticType.GoldEnough)
		{
			contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_GoldEnough"), costNum);
			TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费元宝");
			okButton.onClick.Add(new EventDelegate(this, "SureCost"));
			okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
		}
	}
	
	//设置确认框状态
	private void SetCheckBtnState(bool showCheckBtn)
	{
		// Only shows or hides the toggle. Its checked state is not read here.
		checkButton.gameObject.SetActive(showCheckBtn);
	}

	#endregion

	#region Button Handle

	//前往充值
	private void Recharge()
	{
		// Recharge needs function 7 unlocked. When it is locked, the unlock tip is shown and the
		// dialog still closes.
		if (!RoleDataCenter.IsFunctionOpened(7))
		{
			NewFunctionTemplateVO functionTempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
			MUtils.ShowNotice(StormLocalization.Get(functionTempVO.clickTips));
			CloseMoneyPanel();
			return;
		}
		//跳转充值界面
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
		CloseMoneyPanel();
		TDDebug.LogUI("跳到充值界面");
	}
	
	//前往聚宝盆收集银币
	private void GoToColectCoin()
	{
        // When function 20 is locked, only the tip is shown and the dialog stays open, unlike
        // Recharge.
        if (!RoleDataCenter.IsFunctionOpened(20))
        {
            NewFunctionTemplateVO functionTempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(20);
            MUtils.ShowNotice(StormLocalization.Get(functionTempVO.clickTips));
            return;
        }
		// Calls ClearPanel on the local manager before opening the collect panel.
		UIPanelManagerLocal.instance.ClearPanel(true);
		UIPanelManagerLocal.instance.OpenPanel("City/ImpressPanel");
		CloseMoneyPanel();
	}

	//确认消费
	private void SureCost()
	{
		TDDebug.LogUI("确认消费");
        // SendMessage calls the named method on the components of the stored object. Nothing is
        // sent when either value is unset, as with ShowPanel's defaults.
        if (null != mhandleObj && !string.IsNullOrEmpty(mhandleFun))
            mhandleObj.SendMessage(mhandleFun);
        CloseMoneyPanel();
    }

	//取消
	private void Cancel()
	{
		CloseMoneyPanel();
		TDDebug.LogUI("取消");
	}
	
	//确认框点击
	private void CheckButtonClick()
	{
		TDDebug.LogUI("选中");
	}
	
	//关闭货币面板的处理
	private void CloseMoneyPanel()
	{
		// Cleared so that a later use of the panel cannot call the old target.
		mhandleObj = null;
		mhandleFun = null;
		CloseClick();
	}
	#endregion
}
