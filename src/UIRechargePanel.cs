/*
 * Hosts three tabs: VIP privileges, recharge and VIP gifts. Opening the panel picks the starting
 * tab from an optional argument, and OnTabSelected opens the tab that was chosen. Closing the
 * panel closes all three tabs, whichever were opened. When the VIP function is switched off by GM,
 * the score bar and the tab bar are hidden.
 */
using UnityEngine;

public class UIRechargePanel : UIPanelCtrlBase
{
    private const int VIP_PRIVILEGE_TAB_INDEX = 0;
    private const int RECHARGE_TAB_INDEX = 1;
    private const int VIP_GIF_TAB_INDEX = 2;//特权tab
    public VipScoreCtrl vipScoreCtrl;
    public UISprite titleSprite;
    public UIAnimTabCtrl tabCtrl;
    public UIRechargeTab rechargeTab;
    public UIVipPrivilegeTab vipPrivilegeTab;
    public UIVipGifTab vipGifTab;

    /// <summary>
    /// 界面打开方式
    /// </summary>
    /// <param name="objs">充值界面类型，0－VIP特权，1－充值，2－VIP礼包（可选参数）</param>
    protected override void _OnOpen(params object[] objs)
    {
        // Defaults to the recharge tab. A type is read from the first argument when one is
        // passed.
        int defTab = 1;
        if (objs.Length > 0)
        {
            // objs[0] must be a boxed int. For example, 2 opens the gift tab, and values outside 0
            // to 2 keep the recharge tab.
            int rechargeType = (int)objs[0];
            switch (rechargeType)
            {
                case 0:
                    defTab = VIP_PRIVILEGE_TAB_INDEX;
                    break;
                case 1:
                    defTab = RECHARGE_TAB_INDEX;
                    break;
                case 2:
                    defTab = VIP_GIF_TAB_INDEX;
                    break;
            }
        }

        tabCtrl.SelectTab(defTab);
        if (FunctionOpenMgr.CheckFunctionOffByGM((int)EmNewFunctionType.Vip))
        {
            vipScoreCtrl.gameObject.SetActive(false);
            tabCtrl.gameObject.SetActive(false);
        }
        else
        {
            vipScoreCtrl.SetData();
        }

        // The daily gift status is requested on every open. OnDailyGiftStatusUpdate forwards the
        // result only while the gift tab is active.
        VipCGMessage.CG_Show_VipDailyGift(true);

    }

    protected override void _OnClose()
    {
        base._OnClose();
        ClosePanel();
    }

    private void ClosePanel()
    {
        // All three tabs are closed because several may have been opened during one visit. Only
        // the recharge tab's close removes subscriptions; the other two are empty.
        rechargeTab._OnClose();
        vipPrivilegeTab._OnClose();
        vipGifTab._OnClose();
    }

    public void OnTabSelected(int selected)
    {
        // Only index 1 uses the charge title, while both VIP tabs share the "tital_vip" sprite
        // name.
        titleSprite.spriteName = selected == 1 ? "title_charge" : "tital_vip";
        if (selected == VIP_PRIVILEGE_TAB_INDEX)
        {
            vipPrivilegeTab._OnOpen();
        }
        else if (selected == RECHARGE_TAB_INDEX)
        {
            rechargeTab._OnOpen();
        }
        else if (selected == VIP_GIF_TAB_INDEX)
        {
            vipGifTab._OnOpen();
        }
    }

    public void OnDailyGiftStatusUpdate()
    {
        if (vipGifTab.gameObject.activeSelf)
        {
            vipGifTab.OnDailyGiftStatusUpdate();
        }
    }
}
