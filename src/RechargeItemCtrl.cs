/*
 * Draws one cell of the recharge list from a RechargeItemData and turns a click on that cell into
 * a purchase or a card-reward claim. SetInfo branches on chargeTempVO.isMonthCard: 0 is an
 * ordinary top-up, 1 uses the MonthCard texts with a 30-day span, and 3 uses the WeekCard texts
 * with a 7-day span. For cards, it also branches on monthCardInfo.status to choose which of the
 * buy, claim, already-claimed and continue controls are visible. OnBtnRechargeOrGetAwardClick
 * follows the same branches, so the action taken matches the button shown. Buying goes to
 * RechargeManager.SDKRecharge, and claiming sends MonthCardCGMessage.CG_Get_MonthCard.
 */
using UnityEngine;
using FengBao_StaticData;


public class RechargeItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgIcon;
    public UILabel lblDes;
    public UILabel lblPrice;
    public UILabel lblRemainDays;
    public UILabel lblImmediatlyGet;

    public UIButton3 btnBuy;
    public UIButton3 btnGetReward;
    public UIButton3 btnAlreadyGetReward;
    public UIButton3 btnContinueCharge;
    public GameObject objRecommonedTips;
    public GameObject objFirstRechargeTips;

    /// <summary>
    /// SetInfo stores the row here, and the click handler reads it back through the item it is
    /// given.
    /// </summary>
    public RechargeItemData rechargeItemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // data.mDataBase must hold a RechargeItemData; UIRechargeTab.UpdateRecharge builds these
        // rows and hands them to the grid.
        this.rechargeItemData = (RechargeItemData)data.mDataBase;
        imgIcon.SetImage(rechargeItemData.chargeTempVO.iconID);
        objRecommonedTips.gameObject.SetActive(rechargeItemData.chargeTempVO.isRecommoned);

        if (rechargeItemData.chargeTempVO.isMonthCard > 0)
        {
            //月卡
            if (rechargeItemData.chargeTempVO.isMonthCard == 1)
            {
                lblPrice.text = string.Format(StormLocalization.Get("MonthCard{0}Money"), rechargeItemData.chargeTempVO.chargeRmb);
                // The total is the instant award plus 30 daily payouts. For example, awardNum 300
                // and monthCardDailyGet 100 give 300 + 3000 = 3300, shown in green by the NGUI
                // colour tags.
                lblDes.text = string.Format(StormLocalization.Get("MonthCard_Charge_Total_Get{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.awardNum + rechargeItemData.chargeTempVO.monthCardDailyGet * 30));
            }
            else if (rechargeItemData.chargeTempVO.isMonthCard == 3)
            {
                lblPrice.text = string.Format(StormLocalization.Get("WeekCard{0}Money"), rechargeItemData.chargeTempVO.chargeRmb);
                // This uses the same sum over a 7-day span: awardNum 300 and monthCardDailyGet 100
                // give 300 + 700 = 1000.
                lblDes.text = string.Format(StormLocalization.Get("MonthCard_Charge_Total_Get{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.awardNum + rechargeItemData.chargeTempVO.monthCardDailyGet * 7));
            }
            objFirstRechargeTips.gameObject.SetActive(false);

            // The remaining-days text is cleared here and filled again only in the NOT_GET and
            // ALREADY_GET cases below.
            lblRemainDays.text = string.Empty;

            // With no server record for this card, it is drawn exactly like the NOT_BUY state.
            if (rechargeItemData.monthCardInfo == null)
            {
                this.btnBuy.gameObject.SetActive(true);
                lblPrice.gameObject.SetActive(true);
                this.btnGetReward.gameObject.SetActive(false);
                this.btnAlreadyGetReward.gameObject.SetActive(false);
                btnContinueCharge.gameObject.SetActive(false);
                lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);

            }
            else
            {
                // status is an int compared with EmMonthCardStatus values; any other value leaves
                // the buttons as they were before this call.
                switch (rechargeItemData.monthCardInfo.status)
                {
                    case (int)EmMonthCardStatus.NOT_BUY:
                        this.btnBuy.gameObject.SetActive(true);
                        lblPrice.gameObject.SetActive(true);
                        this.btnGetReward.gameObject.SetActive(false);
                        this.btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                        break;
                    case (int)EmMonthCardStatus.NOT_GET:
                        // NOT_GET means the card is active but today's reward is unclaimed, so
                        // only the claim button shows and the instant-award text is cleared.
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        this.btnBuy.gameObject.SetActive(false);
                        lblPrice.gameObject.SetActive(true);
                        this.btnGetReward.gameObject.SetActive(true);
                        this.btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        lblImmediatlyGet.text = string.Empty;
                        break;
                    case (int)EmMonthCardStatus.ALREADY_GET:
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        lblPrice.gameObject.SetActive(true);
                        this.btnBuy.gameObject.SetActive(false);
                        this.btnGetReward.gameObject.SetActive(false);
                        if (rechargeItemData.chargeTempVO.isMonthCard == 1)
                        {
                            // With 30 or more days left, only the already-claimed button shows.
                            // Below 30 days, the continue button and the instant award are offered
                            // instead; for example, leftDays 12 shows the continue button.
                            this.btnAlreadyGetReward.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays >= 30);
                            btnContinueCharge.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays < 30);
                            if (rechargeItemData.monthCardInfo.leftDays < 30)
                            {
                                //今日可立领
                                lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                            }
                            else
                            {
                                //今日已领取
                                lblImmediatlyGet.text = string.Empty;
                            }
                        }
                        else if (rechargeItemData.chargeTempVO.isMonthCard == 3)
                        {
                            // The week card uses the same rule with a threshold of 7 days: for
                            // example, leftDays 7 shows already-claimed and leftDays 6 shows
                            // continue.
                            this.btnAlreadyGetReward.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays >= 7);
                            btnContinueCharge.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays < 7);
                            if (rechargeItemData.monthCardInfo.leftDays < 7)
                            {
                                //今日可立领
                                lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                            }
                            else
                            {
                                //今日已领取
                                lblImmediatlyGet.text = string.Empty;
                            }
                         }
                        
                        break;
                }
            }
        }
        else
        {
            // Ordinary top-ups always show the buy button and the instant award. Only the bonus
            // text and the first-recharge badge depend on isGet.
            lblPrice.text = string.Format(StormLocalization.Get("NormalCharge{0}Money"), rechargeItemData.chargeTempVO.chargeRmb);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
            btnContinueCharge.gameObject.SetActive(false);
            //非月卡
            if (!this.rechargeItemData.isGet)
            {
                // When isGet is false, no first-double record matched this template, so the
                // first-recharge bonus firstGive is shown with the badge.
                lblDes.text = string.Format(StormLocalization.Get("Charge_FirstReturn{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.firstGive));
                objFirstRechargeTips.gameObject.SetActive(true);
            }
            else
            {
                lblDes.text = string.Format(StormLocalization.Get("Charge_Return_Extra{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.notFirstGive));
                objFirstRechargeTips.gameObject.SetActive(false);
            }

            this.btnBuy.gameObject.SetActive(true);
            lblRemainDays.text = string.Empty;
            lblPrice.gameObject.SetActive(true);
            this.btnGetReward.gameObject.SetActive(false);
            this.btnAlreadyGetReward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The handler acts on the item passed in rather than on this. Cells with no row or no template
    /// do nothing.
    /// </summary>
    public void OnBtnRechargeOrGetAwardClick(RechargeItemCtrl item)
    {
        if (item.rechargeItemData != null && item.rechargeItemData.chargeTempVO != null)
        {
            bool isRechangeNow = false;
            // isRechangeNow becomes true only in the states where SetInfo showed the buy or
            // continue button.
            if (item.rechargeItemData.chargeTempVO.isMonthCard > 0)
            {
                //月卡
                if (item.rechargeItemData.monthCardInfo == null)
                {
                    isRechangeNow = true;
                }
                else
                {
                    switch (item.rechargeItemData.monthCardInfo.status)
                    {
                        case (int)EmMonthCardStatus.NOT_BUY:
                            isRechangeNow = true;
                            break;
                        case (int)EmMonthCardStatus.NOT_GET:
                            //点击领取按钮
                            MonthCardCGMessage.CG_Get_MonthCard(item.rechargeItemData.chargeTempVO.ID, true);
                            break;
                        case (int)EmMonthCardStatus.ALREADY_GET:
                            if (item.rechargeItemData.chargeTempVO.isMonthCard == 1)
                            {
                                // With 30 or more days left the click does nothing, matching the
                                // already-claimed button shown by SetInfo.
                                if (item.rechargeItemData.monthCardInfo.leftDays < 30)
                                {
                                    isRechangeNow = true;
                                }
                            }
                            else if (item.rechargeItemData.chargeTempVO.isMonthCard == 3)
                            {
                                if (item.rechargeItemData.monthCardInfo.leftDays < 7)
                                {
                                    isRechangeNow = true;
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                //非月卡
                isRechangeNow = true;
            }

            if (isRechangeNow)
            {
                // Each click makes at most one SDK recharge call, passing the whole template.
                RechargeManager.GetInstance().SDKRecharge(item.rechargeItemData.chargeTempVO);
            }
        }
    }
}
