/*
 * Shows the shop gift and daily gift for one VIP level at a time and lets the player browse levels
 * from 0 to previewLimit. Buttons and swipes move displayingLevel, and each step redraws through
 * SetVipBenefits. The daily-gift claim button is enabled only on the player's own level while
 * today's gift is unclaimed. UIRechargePanel forwards status updates to OnDailyGiftStatusUpdate
 * while this tab is visible.
 */
using UnityEngine;

public class UIVipGifTab : MonoBehaviour
{
    public UILabel shopGifBagTitle;
    public AwardGridCtrl shopGifAwardGrid;
    public UILabel dailyGifBagTitle;
    public AwardGridCtrl dailyGifAwardGrid;
    public UIButton3 buyBtn;
    public UIButton3 getBtn;

    public GameObject prevBtn;
    public GameObject nextBtn;

    private int maxLv;
    private int displayingLevel;
    private string getBtnDefaultText;

    #region 基类

    public void _OnOpen(params object[] obj)
    {
        // previewLimit caps browsing, so levels above it are never shown.
        maxLv = RoleDataCenter.GetVipPrivilegeTemplateVo().previewLimit;
        displayingLevel = 0;
        SetData();
    }

    public void _OnClose()
    {

    }

    #endregion


    public void SetData()
    {
        SetVipBenefits(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }

    public void SetVipBenefits(int vipLv)
    {
        // Levels outside 0 to maxLv are ignored, and displayingLevel keeps its old value.
        if (vipLv < 0 || vipLv > maxLv)
        {
            return;
        }
        displayingLevel = vipLv;
        shopGifBagTitle.text = vipLv.ToString();
        // Templates are keyed by level plus one: VIP 0 reads template 1.
        VipPrivilegeTemplateVO curLvVo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1);
        // A vipGift of 0 hides both the shop grid and its buy button.
        shopGifAwardGrid.gameObject.SetActive(curLvVo.vipGift > 0);
        buyBtn.gameObject.SetActive(curLvVo.vipGift > 0);
        ItemTemplateVO vipItemVo = null;
        if (curLvVo.vipGift > 0)
        {
            vipItemVo = StaticDataCenter.GetItemTemplateVO(curLvVo.vipGift);
            shopGifAwardGrid.ShowGiftItem(giftTemplateVODataCenter.GetTemplateVO(vipItemVo.useID));
        }

        dailyGifBagTitle.text = vipLv.ToString();


        dailyGifAwardGrid.gameObject.SetActive(curLvVo.vipDailyGift > 0);
        getBtn.gameObject.SetActive(curLvVo.vipDailyGift > 0);
        if (curLvVo.vipDailyGift > 0)
        {
            vipItemVo = StaticDataCenter.GetItemTemplateVO(curLvVo.vipDailyGift);
            dailyGifAwardGrid.ShowGiftItem(giftTemplateVODataCenter.GetTemplateVO(vipItemVo.useID));
            // The claim button's state is refreshed every time a daily gift is drawn, because it
            // depends on the level being shown.
            OnDailyGiftStatusUpdate();
        }

        prevBtn.SetActive(displayingLevel > 0);
        nextBtn.SetActive(displayingLevel < maxLv);
    }

    public void OnDailyGiftStatusUpdate()
    {
        // The button's own label is captured on the first call, before this method changes it, so
        // it can be restored later.
        if (getBtnDefaultText == null)
        {
            getBtnDefaultText = getBtn.label.text;
        }
        if (displayingLevel != RoleDataCenter.roleInfoData.roleInfoBean.vipLv)
        {
            //界面上显示的领取的物品VIP等级和玩家当前所处的VIP等级不同的情况下，领取按钮都为不可点击状态
            getBtn.isEnabled = false;
            getBtn.label.text = StormLocalization.Get(getBtn.disabledText);
        }
        else
        {
            // When enabled, the label is restored to the button's own default text.
            getBtn.isEnabled = !ChargeDataCenter.hasGetDailyVipGifBag;
            if (!getBtn.isEnabled)
            {
                getBtn.label.text = StormLocalization.Get("Task_button_gained");
            }
            else
            {
                getBtn.label.text = getBtnDefaultText;
            }
        }
    }
    public void OnBuyBtnClicked()
    {
        if (RoleDataCenter.IsFunctionOpened((int)EmNewFunctionType.Shop))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/TotalShop", (int)EmOpenShop.Recharge);
        }
        else
        {
            NewFunctionTemplateVO newFuncVo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFunctionType.Shop);
            if (newFuncVo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(newFuncVo.clickTips));
            }
        }
    }

    public void OnGetBtnClicked()
    {
        VipCGMessage.CG_Draw_VipDailyGift(true);
    }

    public void OnPreBtnCliced()
    {
        if (displayingLevel == 0)
        {
            return;
        }
        // For example, going back from level 3 redraws level 2, and the guard stops at 0.
        displayingLevel--;
        SetVipBenefits(displayingLevel);
    }

    public void OnNextBtnCliced()
    {
        if (displayingLevel == maxLv)
        {
            return;
        }
        displayingLevel++;
        SetVipBenefits(displayingLevel);
    }

    public void OnSlide(EmSlideDirection direction)
    {
        // A swipe left moves to the next level and a swipe right to the previous one.
        if (direction == EmSlideDirection.left)
        {
            OnNextBtnCliced();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnPreBtnCliced();
        }
    }
}
