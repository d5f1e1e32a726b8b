/*
 * Shows one currency in a money bar. InitMoney chooses which data set to request for the currency,
 * sets the icon from the coin template and registers ShowMoney as the data callback. ShowMoney
 * redraws the amount each time that data arrives. GetMoneyNum reads the current amount from the
 * role and club data centers. Reset hides the control and unregisters the callback. moneyType and
 * requestDataType are the shared state: InitMoney returns early when the type is unchanged, so
 * calling it again with the same type neither refreshes the display nor registers another
 * callback.
 */
using UnityEngine;

public class UIMoneyCtrl : MonoBehaviour 
{
	/// <summary>
	/// 货币类型
	/// </summary>
	public EItemType moneyType;
	/// <summary>
	/// 图标背景
	/// </summary>
	public GameObject moneyBg;
	/// <summary>
	/// 货币图标
	/// </summary>
	public UISprite moneyIcon;
	/// <summary>
	/// 货币数量
	/// </summary>
	public UILabel moneyNum;
	/// <summary>
	/// 增加货币按钮
	/// </summary>
	public UIButton3 moneyAddButton;
	private UIImageCtrl imageCtrl;
	private coinTemplateVO coinTemp;
	/// <summary>
	/// Data set that ShowMoney is registered for. NONE means no callback is registered, and Reset
	/// checks for this.
	/// </summary>
	private EmDataType requestDataType = EmDataType.NONE;

    /// <summary>
    /// 初始化总显示
    /// </summary>
    /// <param name="type"></param>
    public void InitMoney(EItemType type)
    {
        if (moneyType == type) return;
        moneyType = type;
        gameObject.SetActive(true);
        // Only the currencies that set this flag below show the plus button. The club currencies
        // leave it hidden.
        bool canBuy = false;
        switch (moneyType)
        {
            case EItemType.Silver:
				canBuy = true;
                requestDataType = EmDataType.PLAYERINFO;
                break;
            case EItemType.Diamond:
				canBuy = true;
                requestDataType = EmDataType.PLAYERINFO;
                break;
            case EItemType.Strength:
            case EItemType.Energy:
				canBuy = true;
                requestDataType = EmDataType.PLAYER_STRENGTH_ENERY;
                break;
            case EItemType.OwnFeats:
			case EItemType.ClubContribute:
				// Both personal club currencies refresh from personal club data. Club experience
				// refreshes from the club's public data.
				requestDataType = EmDataType.CLUB_PERSONAL_INFO;
				break;
			case EItemType.ClubExp:
				requestDataType = EmDataType.CLUB_PUBLIC_INFO;
				break;
            case EItemType.Essence:
               canBuy = true;
               requestDataType = EmDataType.PLAYERINFO;
               break;
            // 而后缺的几种类型 统一使用playerinfo 方便数据刷新
            case EItemType.GoldPetScore:
            case EItemType.GoldJiFen:
            case EItemType.CompetitionJiFen:
            case EItemType.MiddleHonor:
            case EItemType.AdvanceHonor:
            // Any other type, None included, falls back to player info, so the label still
            // refreshes on player updates.
            default:
                requestDataType = EmDataType.PLAYERINFO;
                break;
        }
        imageCtrl = moneyIcon.GetComponent<UIImageCtrl>();
        coinTemp = coinTemplateVODataCenter.GetTemplateVO((int)moneyType);
        // The icon is left unchanged when the icon has no UIImageCtrl or the currency has no coin
        // template.
        if (imageCtrl != null && coinTemp != null)
        {
            imageCtrl.SetImage(coinTemp.piture);
        }
        moneyAddButton.gameObject.SetActive(canBuy);
        // From here on, ShowMoney runs whenever the requested data arrives. It reads the data
        // centers, not the callback arguments.
        DynamicDataCenter.RequestData(requestDataType, ShowMoney);
    }
	/// <summary>
	/// 重置列表
	/// </summary>
	public void Reset()
	{
		// A control already at None is left untouched, so the callback is not removed twice.
		if(moneyType == EItemType.None) return;
		moneyType = EItemType.None;
		gameObject.SetActive(false);
		if(requestDataType != EmDataType.NONE)
		{
			DynamicDataCenter.RemoveCallBack(requestDataType, ShowMoney);
			requestDataType = EmDataType.NONE;
		}
	}

	/// <summary>
	/// Maps a currency to its field in the data centers. Types without a case, such as GoldJiFen,
	/// read as 0.
	/// </summary>
	public static long GetMoneyNum(EItemType itemType)
    {
        switch (itemType)
        {
            case EItemType.Silver:
                return RoleDataCenter.roleInfoData.roleResBean.gold;
            case EItemType.Diamond:
                return RoleDataCenter.roleInfoData.roleResBean.diamond;
            case EItemType.Strength:
                return RoleDataCenter.strengthEnergyInfo.physical;
            case EItemType.Energy:
                return RoleDataCenter.strengthEnergyInfo.energy;
            case EItemType.Honor:
                return RoleDataCenter.roleInfoData.roleResBean.exploit;
            case EItemType.MiddleHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_M;
            case EItemType.AdvanceHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_H;
            case EItemType.herosoul:
                return RoleDataCenter.roleInfoData.roleResBean.herosoul;
            case EItemType.vipnumber:
                return RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
            case EItemType.Essence:
            	return RoleDataCenter.roleInfoData.roleResBean.essence;
            case EItemType.ClubContribute:
            	// Club data is used when it is loaded; otherwise the copy held in role info is
            	// used. OwnFeats reads this same contribute value.
            	if (ClubDataCenter.myInfo != null)
                	return ClubDataCenter.myInfo.curContribute;
                return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
            case EItemType.OwnFeats:
            	if (ClubDataCenter.myInfo != null)
                	return ClubDataCenter.myInfo.curContribute;
                return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
            case EItemType.ClubExp:
                return ClubDataCenter.clubInfo.clubExp;
            case EItemType.GoldPetScore:
                return RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
            case EItemType.CompetitionJiFen:
                return RoleDataCenter.roleInfoData.roleResBean.contestScore;
            default:
                return 0;
        }
    }
    
    //显示货币量
    public void ShowMoney(params object[] paras)
    {
		if (moneyType == EItemType.Energy) { // 精力
			// Energy shows current over cap, where the cap comes from the player experience row
			// for the level, e.g. 30/120. If no row exists, an error is logged and the label keeps
			// its old text.
			int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
			PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO (lv);
			if (playerExpTemplateVO != null) {
				int cur = RoleDataCenter.strengthEnergyInfo.energy;
				moneyNum.text = string.Format ("{0}/{1}", cur, playerExpTemplateVO.energy);
			} else {
				Debug.LogError(string.Format("player exp template id = {0} is not found", lv));
			}
		} else {
			// Every other currency shows a single formatted amount.
			moneyNum.text = MUtils.FormatNumber(GetMoneyNum(moneyType));
		}
    }
    //加号按钮点击事件
    public void OnAddBtnClicked()
    {
        switch (moneyType)
        {
            case EItemType.None:
                break;
            case EItemType.Silver:
                // Silver opens its panel only when function 20 is neither switched off by GM nor
                // locked. A GM switch-off returns silently, while a locked function shows its
                // unlock tip.
                if (FunctionOpenMgr.CheckFunctionOffByGM(20))
                    return;
                if (!RoleDataCenter.IsFunctionOpened(20))
                {
                    NewFunctionTemplateVO functionTempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(20);
                    MUtils.ShowNotice(StormLocalization.Get(functionTempVO.clickTips));
                    return;
                }
               	UIPanelManagerLocal.instance.OpenPanel("City/ImpressPanel");
                break;
            case EItemType.Diamond:
                // Diamond opens recharge behind the same unlock check on function 7, but without
                // the GM check.
                if (!RoleDataCenter.IsFunctionOpened(7))
                {
                    NewFunctionTemplateVO functionTempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
                    MUtils.ShowNotice(StormLocalization.Get(functionTempVO.clickTips));
                    return;
                }
                UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
                break;
            case EItemType.Strength:
				// Strength and energy open the same buy panel and differ only in the argument
				// passed, 5 or 6.
				UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", new object[]{ 5 });
                break;
            case EItemType.Energy:
                UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", new object[]{ 6 });
                break;
            // The remaining currencies have no purchase action, so the button does nothing.
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
                break;
            case EItemType.Essence:
            	break;
            case EItemType.ClubContribute:
            	break;
            case EItemType.OwnFeats:
            	break;
            case EItemType.ClubExp: // 获取仙盟经验
            	break;
                case EItemType.GoldPetScore:
                break;
            case EItemType.CompetitionJiFen:
            default:
                break;
        }
    }
	public void OnShowMoneyTips()
	{
		// 这里为了提示字体较多的情况下界面能随字多少偏移一点
		Vector3 tipsPos = new Vector3 ( moneyBg.transform.position.x, moneyBg.transform.position.y - 45f/(UIRoot.list[0].manualHeight/2), moneyBg.transform.position.z);
		// No tip is shown without a coin template, which InitMoney loads.
		if (coinTemp != null)
		{
			string tipsContent = StormLocalization.Get(coinTemp.typeID);
            UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonTipsPanel", new object[] { tipsContent, tipsPos });
		}
	}
}
