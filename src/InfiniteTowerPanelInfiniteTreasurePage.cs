/*
 * Shows the tower treasure's original and discounted prices, a discount figure and the reward
 * item, and switches between the buy and purchased buttons by purchase status. The stored price
 * gates OnBuyBtnClicked: enough diamonds sends the purchase, otherwise the diamond source panel
 * opens.
 */
using UnityEngine;

public class InfiniteTowerPanelInfiniteTreasurePage : MonoBehaviour
{
    public UIIconCtrl itemCtlr;
    public UILabel orgPrice;
    public UILabel curPrice;
    public UILabel discount;
    public GameObject buyBtn;
    public GameObject purchasedBtn;

    private int price;
    public void SetData()
    {
        GC_Climb_ExpandInfo_Msg expandInfo = InfiniteTowerDataCenter.expandInfo;

        TreasureTemplateVO treasureTemplateVO = StaticDataCenter.GetTreasureTemplate(expandInfo.precious);
        if (treasureTemplateVO != null)
        {
            price = treasureTemplateVO.agioPrice;
            orgPrice.text = treasureTemplateVO.price.ToString();
            curPrice.text = treasureTemplateVO.agioPrice.ToString();
            // The discount is on a scale of ten. For example, 80 of 100 gives 8, shown as "8", and
            // 75 of 100 gives 7.5, shown as "7.5". A fractional part below 0.1 is printed with no
            // decimals, so 8.05 shows as "8".
            float d = (float)treasureTemplateVO.agioPrice / treasureTemplateVO.price * 10;
            if (d - Mathf.Floor(d) < 0.1f)
            {
                discount.text = d.ToString("f0");
            }
            else
            {
                discount.text = d.ToString("f1");
            }

            itemCtlr.SetInfo(treasureTemplateVO.itmeID, treasureTemplateVO.itmeType, treasureTemplateVO.itmeNum);
        } else {
            // Without a template the price is int.MaxValue, so buying always leads to the diamond
            // source panel.
            price = int.MaxValue;
            Debug.LogError("TreasureTemplateVO id = " + expandInfo.precious + "is not found");
        }

        // Statuses other than 1 and 2 hide both buttons.
        buyBtn.SetActive(expandInfo.preciousstatus == 1);    // 购买状态 1开放，2不开放
        purchasedBtn.SetActive(expandInfo.preciousstatus == 2);
    }

    /// <summary>
    /// Refreshes only the buttons. The main panel calls it when expand info arrives while this page
    /// is open.
    /// </summary>
    public void SetBuyStatus()
    {
        GC_Climb_ExpandInfo_Msg expandInfo = InfiniteTowerDataCenter.expandInfo;
        buyBtn.SetActive(expandInfo.preciousstatus == 1);    // 购买状态 1开放，2不开放
        purchasedBtn.SetActive(expandInfo.preciousstatus == 2);
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }

    public void OnBuyBtnClicked()
    {
        if (RoleDataCenter.roleInfoData.roleResBean.diamond >= price)
        {
            ClimbCGMessage.CG_Buy_Precious(true);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
    }
}
