/*
 * Runs the growth fund panel. Opening it registers three callbacks for the show, activate and
 * award messages, resuming it asks the server for fund data, and closing it removes those
 * callbacks. Each callback refreshes the activate buttons, the sorted tier grid, and the claimed
 * against total gold label from GrowthFundDataCenter's shared list. The activate and charge
 * buttons check VIP level, diamonds and a function unlock before sending a request or opening
 * another panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGrowthFundPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIButton activeBtn;
    public UILabel activeLabel;
    public UIButton chargeBtn;
    public UILabel getGoldLabel;
    public UILabel getGoldText;
    public UILabel buyPersonCount;
    public UITextureCtrl roleImage;

    /// <summary>
    /// Read by each grid item to pick its claim state; it is written only when the player meets the
    /// VIP level.
    /// </summary>
    public static int isActive;             //激活状态   0:未激活

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_SHOW, GrowthFundShow, true);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive, true);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_AWARD, GrowthFundAward, true);
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046); 
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_SHOW, GrowthFundShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_AWARD, GrowthFundAward);
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Each resume asks for fresh fund data, and the reply reaches GrowthFundShow.
        LevelupfundCGMessage.CG_Show_LevelUpFund(true);
    }

    public void GrowthFundShow(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Show_LevelUpFund_Msg msg = paras[0] as GC_Show_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"),
            MUtils.FormatNumber(msg.activeCount));
        // The list must already hold the tiers for this message.
        RefreshActive(msg.isActive);
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    public void GrowthFundActive(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Active_LevelUpFund_Msg msg = paras[0] as GC_Active_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"),
            MUtils.FormatNumber(msg.activeCount));
        RefreshActive(msg.isActive);
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
    }

    public void GrowthFundAward(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    /// <summary>
    /// Below template 1's VIP level, only the charge button shows and isActive keeps its old value.
    /// Otherwise 0 shows the activate button, 1 or more shows the activated label, and a negative
    /// value changes neither.
    /// </summary>
    public void RefreshActive(int active)
    {
        GrowthFundTemplateVO vo = GrowthFundTemplateVODataCenter.GetTemplateVO(1, true);
        int vipLv = vo.vipLv; 
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLv)
        {
            activeBtn.gameObject.SetActive(false);
            activeLabel.gameObject.SetActive(false);
            chargeBtn.gameObject.SetActive(true);
        }
        else
        {
            chargeBtn.gameObject.SetActive(false);
            isActive = active;
            if (active == 0)
            {
                activeBtn.gameObject.SetActive(true);
                activeLabel.gameObject.SetActive(false);
            }
            else if (active >= 1)
            {
                activeBtn.gameObject.SetActive(false);
                activeLabel.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Needs the list built by GrowthFundDataCenter.Init. Gold from tiers with a reward record is
    /// summed against all tiers: tiers of 100, 200 and 300 with the first two recorded give
    /// "300/600", and both labels hide while that sum is 0.
    /// </summary>
    public void RefreshBuyNum()
    {
        List<GrowthFundData> list = GrowthFundDataCenter.GetGrowthFundList();
        int get = 0;
        foreach (var i in list)
        {
            if (i.fundRewardInfo != null)
            {
                get = get + i.growthTmplData.rewardCount;
            }
        }
        if (get > 0)
        {
            getGoldLabel.gameObject.SetActive(true);
            getGoldText.gameObject.SetActive(true);
        }
        else
        {
            getGoldLabel.gameObject.SetActive(false);
            getGoldText.gameObject.SetActive(false);
        }

        int sum = 0;
        foreach (var i in list)
        {
            sum = sum + i.growthTmplData.rewardCount;
        }
        getGoldLabel.text = string.Format("{0}/{1}", get, sum);
    }

    public void RefreshGrid(List<GrowthFundData> list)
    {
        if (list == null || list.Count == 0)
        {
            grid.ClearObjList();
            return;
        }

        // Sorts the shared list in place, so unclaimed tiers come first and each group is ordered
        // by level.
        list.Sort();
        grid.SetInfoList(list, itemPerfab, false, false);
        // The callback is found by method name, so renaming OnGrowthFundItemClick breaks it.
        grid.SetCallBackFunction(gameObject, "OnGrowthFundItemClick", true); 
    }

    void OnGrowthFundItemClick(UIGrowthFundItemDetail itemDetail)
    {
        
    }

    public void OnActiveBtnClick()
    {
        GrowthFundTemplateVO vo = GrowthFundTemplateVODataCenter.GetTemplateVO(1, true);
        int vipLv = vo.vipLv; 
        int buyGold = vo.buy;
        // The VIP check comes first; with too few diamonds for vo.buy, the diamond source panel
        // opens instead of sending the request.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrowthFund_vip_less"), true, "ffffff");
            return;
        }
        if (RoleDataCenter.roleInfoData.roleResBean.diamond < buyGold)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        LevelupfundCGMessage.CG_Active_LevelUpFund(true);
    }

    public void OnChargeBtnClick()
    {
        // While function 7 is locked, the template's localized click tip is shown instead of the
        // recharge panel.
        if (!RoleDataCenter.IsFunctionOpened(7))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }
}
