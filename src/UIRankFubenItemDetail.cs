/*
 * Stage ranking row: the base class fills the shared fields from RankData, and then the star count
 * is added when a RankInfo is present.
 */
using UnityEngine;

public class UIRankFubenItemDetail : UIRankItemDetail //用于区分排名界面
{
    public UILabel startNum;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        if (rankData != null)
        {
            if (rankData.rankInfo != null)
            {
                RankInfo rankInfo = rankData.rankInfo;
                startNum.text = rankInfo.star.ToString();

            }
        }
    }
}
