/*
 * Builds the recharge list inside UIRechargePanel. While the tab is open, updates to PLAYERINFO,
 * FIRST_RECHARGE_DOUBLE_DATA and MONTH_CARD_DATA rebuild it, and PLAYERINFO also refreshes the
 * parent's VIP score. UpdateRecharge wraps each charge template in a RechargeItemData and attaches
 * the matching card record or the first-recharge flag. It then drops rows the player's VIP level
 * does not reach, sorts the rest, and passes them with the prefab to the grid, where
 * RechargeItemCtrl draws each row.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
public class UIRechargeTab : MonoBehaviour
{
    public UIRechargePanel rechargePanel;
    public GameObject prefabChargeItem;
    public UISuperGrid gridCharge;

    #region 基类

    public void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
    }

    public void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    #endregion

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // These three subscriptions must be removed below with the same type and the same
            // method; otherwise they keep firing after the tab closes.
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateVipInfo, true);
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge, true);
            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateRecharge, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateVipInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateRecharge);
        }
    }

    public void UpdateVipInfo(params object[] paras)
    {
        rechargePanel.vipScoreCtrl.SetData();
        UpdateRecharge();
    }

    public void UpdateRecharge(params object[] paras)
    {
        var chargeFirstInfos = ChargeDataCenter.GetFirstRechargeDoubleInfo();
        var montchCardInfos = ChargeDataCenter.GetMonthCardInfo();
        List<RechargeItemData> dataList = new List<RechargeItemData>();
        int playerVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        List<ChargeTemplateVO> chargeStatusTemData = ChargeDataCenter.GetChargeStatusTempData();
        foreach (var chargeTemplateVO in chargeStatusTemData)
        {
            RechargeItemData rechargeItemData = new RechargeItemData();
            rechargeItemData.chargeTempVO = chargeTemplateVO;

            //月卡
            if (chargeTemplateVO.isMonthCard > 0)
            {
                if (montchCardInfos != null)
                {
                    foreach (var montchCardInfo in montchCardInfos)
                    {
                        // A card record is matched by rechargeId against the template's statusID,
                        // and only the first match is used.
                        if (montchCardInfo.rechargeId == chargeTemplateVO.statusID)
                        {
                            rechargeItemData.monthCardInfo = montchCardInfo;
                            break;
                        }
                    }
                }
            }
            else
            {
                // isGet becomes true when a first-double record shares this statusID.
                // RechargeItemCtrl then shows notFirstGive instead of the first-recharge bonus.
                rechargeItemData.isGet = false;
                if (chargeFirstInfos != null)
                {
                    foreach (var chargeFirstInfo in chargeFirstInfos)
                    {
                        if (chargeFirstInfo.chargeId == chargeTemplateVO.statusID)
                        {
                            rechargeItemData.isGet = true;
                            break;
                        }
                    }
                }
            }
            // vipLimit is a minimum: for example, a player at VIP 2 does not see a template with
            // vipLimit 3.
            if (playerVipLv >= rechargeItemData.chargeTempVO.vipLimit)
            {
                dataList.Add(rechargeItemData);
            }
        }
        Rank(ref dataList);
        this.gridCharge.SetInfoList<RechargeItemData>(dataList, this.prefabChargeItem);
    }

    private void Rank(ref List<RechargeItemData> dataList)
    {
        // An empty list skips the sort, but the grid still receives it and is set from it.
        if (dataList == null || dataList.Count == 0)
        {
            return;
        }
        MUtils.QuickSort(dataList, 0, dataList.Count - 1);
    }
}
