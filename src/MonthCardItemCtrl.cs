/*
 * Drives one month-card row in the UI. SetInfo stores a charge template and the player's card
 * state, then shows either the purchase view or the remaining-days view and picks which buttons
 * are visible. The two click handlers read the stored template. Claiming sends a request by
 * template ID, and the recharge button either shows a locked-feature notice or opens the recharge
 * panel. A reward click only sends a request after SetInfo has stored a template.
 */
using UnityEngine;
using FengBao_StaticData;

public class MonthCardItemCtrl : MonoBehaviour
{
    public UILabel lblDes;
    public UILabel lblImmediatlyGet;
    public UILabel lblRemainDays;
    public GameObject objAlreadyGetRewardNotice;
    public UIButton3 btnContinueBuy;
    public UIButton3 btnBuy;
    public UIButton3 btnGetReward;
    public GameObject objAlreadyGetReward;
    public GameObject objRemainDays;
    public GameObject objchargeNotice;
    /// <summary>
    /// Written only by SetInfo and read by OnBtnGetRewardClick, which does nothing while this is
    /// null.
    /// </summary>
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    public void SetInfo(ChargeTemplateVO chargeTemp, MonthCardInfo monCardInfo)
    {
        chargeTempVO = chargeTemp;
        monthCardInfo = monCardInfo;

        // chargeTemp is used here before any null check, so SetInfo needs a non-null template even
        // when the card info is null.
        lblDes.text = chargeTempVO.monthCardDailyGet.ToString();

        // A null card info gets exactly the same layout as the NOT_BUY case below.
        if (monthCardInfo == null)
        {
            objAlreadyGetRewardNotice.SetActive(false);
            btnBuy.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            objAlreadyGetReward.SetActive(false);
            objRemainDays.SetActive(false);
            objchargeNotice.SetActive(true);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);
            btnContinueBuy.gameObject.SetActive(false);
        }
        else
        {
            // There is no default case, so a status outside these three values leaves every object
            // and label as a previous call left it.
            switch((EmMonthCardStatus)monthCardInfo.status)
            {
                case EmMonthCardStatus.NOT_BUY:
                    objAlreadyGetRewardNotice.SetActive(false);
                    btnBuy.gameObject.SetActive(true);
                    btnGetReward.gameObject.SetActive(false);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(false);
                    objchargeNotice.SetActive(true);
                    lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);
                    btnContinueBuy.gameObject.SetActive(false);

                    break;
                case EmMonthCardStatus.NOT_GET:
                    objAlreadyGetRewardNotice.SetActive(false);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(true);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case EmMonthCardStatus.ALREADY_GET:
                    objAlreadyGetRewardNotice.SetActive(true);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(false);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    // The threshold depends on the card kind: 30 days when isMonthCard is 1 and 7
                    // days when it is 3. For example, leftDays 12 with isMonthCard 1 shows the
                    // continue-buy button and hides the already-claimed mark. Any other
                    // isMonthCard value leaves both objects untouched.
                    if (chargeTempVO.isMonthCard == 1)
                    {
                        
                        objAlreadyGetReward.SetActive(monthCardInfo.leftDays >= 30);
                        btnContinueBuy.gameObject.SetActive(monthCardInfo.leftDays < 30);
                    }
                    else if (chargeTempVO.isMonthCard == 3)
                    {
                        objAlreadyGetReward.SetActive(monthCardInfo.leftDays >= 7);
                        btnContinueBuy.gameObject.SetActive(monthCardInfo.leftDays < 7);
                    }
                    

                    break;
            }
        }
    }

    public void OnBtnGetRewardClick()
    {
        // Only templates with a positive isMonthCard can send a claim.
        if (chargeTempVO != null && chargeTempVO.isMonthCard > 0)
        {
            MonthCardCGMessage.CG_Get_MonthCard(chargeTempVO.ID);
        }
    }

    public void OnBtnRechargeClick()
    {
        // Function 7 gates recharging. While it is locked, the notice text is the localized
        // clickTips of function template 7.
        if (RoleDataCenter.IsFunctionOpened(7) == false)
        {
            NewFunctionTemplateVO tmpVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
            MUtils.ShowNotice(StormLocalization.Get(tmpVO.clickTips));
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        }
    }
}
