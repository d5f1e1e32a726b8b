/*
 * Shows the player's two protection items with owned counts, reading both item ids from the
 * constant table, and opens the buy pop-up for whichever one is clicked. Opening hides the pop-up
 * at once and registers ShowItemInfo for bag updates; ClosePanel removes it and scales the panel
 * out. Each icon's template is stored by ShowItemInfo and later handed to the pop-up.
 */
using UnityEngine;

public class UIOrnamentMianZhanPanel : MonoBehaviour
{
    public UIIconCtrl iconMZ8;
    public UIIconCtrl iconMZ1;
    public UIOrnamentBuyMianZhanPanel buyMZPanel;
    public Transform animTrans;

    private ItemDataInfo mz8Item = null;
    private ItemDataInfo mz1Item = null;

    private ItemTemplateVO mz8Temp = null;
    private ItemTemplateVO mz1Temp = null;

    private int mz8ID;
    private int mz1ID;

    public void OpenAndSetData()
    {
        gameObject.SetActive(true);
        // CloseObj hides the pop-up at once, so a pop-up left open earlier does not show over the
        // freshly opened panel.
        buyMZPanel.CloseObj();
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, ShowItemInfo, true);
    }
    public void ClosePanel()
    {
        // The panel hides only when the 0.2-second scale-down finishes, through CloseObj, which
        // also restores the scale for the next opening.
        UIAnimCenter.StartAnim(GetInstanceID(), animTrans, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f, CloseObj);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, ShowItemInfo);
    }
    public void CloseObj()
    {
        gameObject.SetActive(false);
        animTrans.localScale = Vector3.one;
    }

    #region 显示物品数据

    public void ShowItemInfo(params object[] obj)
    {
        // An id of 0 in the constant table skips that icon entirely, leaving its template
        // unchanged.
        mz8ID = StaticDataCenter.GetConstVO().mianzhan2;
        if (mz8ID != 0)
        {
            mz8Item = BagDataCenter.GetItemByID(mz8ID);
            int _num = BagDataCenter.GetItemNumByID(mz8ID);
            if (mz8Item != null)
            {
                mz8Temp = mz8Item.itemTemplateVO;
                iconMZ8.SetInfoWithJudge( StormLocalization.Get("protect1"), _num, mz8Temp.piture, mz8Temp.trait, 0);
                // The count text the icon already shows is wrapped in a colour tag: white when
                // owned, red at zero.
                iconMZ8.lblNumber.text = (_num > 0 ? "[ffffff]" : "[ff1f00]") + iconMZ8.lblNumber.text + "[-]";
            }
            else
            {
                // When the item is not in the bag its template is loaded directly, so it can still
                // be shown with a zero count and bought.
                mz8Temp = ItemTemplateVODataCenter.GetTemplateVO(mz8ID, true);
                if (mz8Temp != null)
                {
                    iconMZ8.SetInfoWithJudge( StormLocalization.Get("protect1"), 0, mz8Temp.piture, mz8Temp.trait, 0);
                    iconMZ8.lblNumber.text = "[ff1f00]0[-]" ;
                }
            }
        }
        mz1ID = StaticDataCenter.GetConstVO().mianzhan1;
        if (mz1ID != 0)
        {
            mz1Item = BagDataCenter.GetItemByID(mz1ID);
            int _num = BagDataCenter.GetItemNumByID(mz1ID);
            if (mz1Item != null)
            {
                mz1Temp = mz1Item.itemTemplateVO;
                iconMZ1.SetInfoWithJudge( StormLocalization.Get("protect2"), _num, mz1Temp.piture, mz1Temp.trait, 0);
                iconMZ1.lblNumber.text = (_num > 0 ? "[ffffff]" : "[ff1f00]") + iconMZ1.lblNumber.text + "[-]";
            }
            else
            {
                mz1Temp = ItemTemplateVODataCenter.GetTemplateVO(mz1ID, true);
                if (mz1Temp != null)
                {
                    iconMZ1.SetInfoWithJudge( StormLocalization.Get("protect2"), 0, mz1Temp.piture, mz1Temp.trait, 0);
                    iconMZ1.lblNumber.text = "[ff1f00]0[-]" ;
                }
            }
        }
    }
    #endregion


    public void OnBtnMZ8Clicked()
    {
        // The buy pop-up opens only once ShowItemInfo has found a template for this item.
        if (mz8Temp != null)
        {
            buyMZPanel.OpenAndSetData(mz8Temp);
        }
    }
    public void OnBtnMZ1Clicked()
    {
        if (mz1Temp != null)
        {
            buyMZPanel.OpenAndSetData(mz1Temp);
        }
    }
}
