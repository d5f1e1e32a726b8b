/*
 * One row of the rolling list for level red packets, showing a claimant's name and their amount.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 名单拥有人信息显示组件
/// </summary>
public class UIRedPacketOpenItemName : UICirculationRollingListItemBase
{
    /// <summary>
    /// Scales the stored amount down by 100. For example, feeRoleCast 1234 gives 12.34.
    /// </summary>
    private const float denoNum = 0.01f;
    public UILabel nameLabel;       ///< 名单红包领取人名字
    public UILabel infoLabel;       ///< 名单红包领取人相关信息

    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="dataIndex">数据序列</param>
    /// <param name="dataList">从组件方法传递而来的数据列表</param>
    public override void SetData(int dataIndex, System.Object dataList) 
    {
        // An "as" cast, so a list of another type gives null, which is logged and leaves the
        // labels unchanged.
        List<RoleFeeLvBean> reListTem = dataList as List<RoleFeeLvBean>;
        if (reListTem == null)
        {
            Debug.LogError("dataList is null");
            return;
        }
        if (dataIndex < 0 || dataIndex >= reListTem.Count)
        {
            Debug.LogError("dataIndex is out of range");
            return;
        }
        nameLabel.text = reListTem[dataIndex].feeRoleName;
        float amount = reListTem[dataIndex].feeRoleCast * denoNum;
        // F2 always gives two decimals, so 500 is shown as "5.00".
        infoLabel.text = string.Format(StormLocalization.Get("Cash_LevelCurrencyNum"), amount.ToString("F2"));
    }

}
