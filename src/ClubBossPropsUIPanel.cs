/*
 * Shows a warehouse item's icon, count and description. When items may be sent, it shows an action
 * button labelled Send or Use and moves the cancel button left. Otherwise it hides the action
 * button's parent and centres cancel. ClickOnDistribute opens the member picker directly for a
 * single item, or a quantity panel for more than one.
 */
using UnityEngine;

public class ClubBossPropsUIPanel : UIPanelCtrlBase
{
    public UIIconCtrl itemIconCtrl;
    public UILabel lblContent;
    public UILabel lblBtnContent;
    public Transform btnCancel;
    ClubBossDataCenter.ClubWarehouseItemData itemData = null;
    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length == 1)
        {
            itemData = (ClubBossDataCenter.ClubWarehouseItemData)obj[0];

            if (itemData != null)
            {
                ItemTemplateVO tmpItemTemplateVO = itemData.template;
                // The template supplies the item id and type; the count comes from the boss item.
                itemIconCtrl.SetInfo(tmpItemTemplateVO.itmeID, tmpItemTemplateVO.type, itemData.bossItem.count);
                lblContent.text = tmpItemTemplateVO.display;


                if (ClubBossDataCenter.instance.canSentItem)
                {
                    btnCancel.localPosition = new Vector3(-100, -130, 0);
                    lblBtnContent.gameObject.SetActive(true);

                    // Send wins when both flags are 1; if neither is set, the label keeps its
                    // earlier text.
                    if (tmpItemTemplateVO.isDistribution == 1)
                    {
                        lblBtnContent.text = StormLocalization.Get("Club_Send");
                    }
                    else if (tmpItemTemplateVO.use == 1)
                    {
                        lblBtnContent.text = StormLocalization.Get("Bag_button_Use");
                    }
                }
                else
                {
                    btnCancel.localPosition = new Vector3(0, -130, 0);
                    lblBtnContent.transform.parent.gameObject.SetActive(false);
                }
            }
        }
    }

    public void ClickOnDistribute()
    {
        if (itemData != null)
        {
            if (itemData.template.isDistribution == 1)
            {
                // A count of 1 and the item key go straight to ClubAssignTheTreasurePanel, which
                // accepts exactly these two arguments.
                if (itemData.bossItem.count == 1)
                {
                    ClubBossDataCenter.CurSellCount = 1;
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubAssignTheTreasurePanel",1,itemData.bossItem.key);
                }
                else if (itemData.bossItem.count > 1)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubBossSendItemPanel",itemData);
                }
            }

            // The panel closes whenever item data exists, even if the item is not distributable or
            // its count is 0.
            CloseClick();
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_ItemCannotSend"), true, "ffffff");
        }
    }
}
