/*
 * Grid cell for one preview reward: it builds an icon bundle from the reward's kind and id and
 * sets the owned count to the reward amount.
 */
using UnityEngine;

public class UIRetrieveResultItem : UISuperGridItemCtrl
{
    public UIIconCtrl icon;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        RetrieveShowInfo info = (RetrieveShowInfo)_data.mDataBase;

        if (info != null && info.rewardData != null)
        {
            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(info.rewardData.rewardKind,
                info.rewardData.rewardId);
            bundle.ownCount = info.rewardData.rewardCount;
            icon.SetInfoWithJudge(bundle);
        }

    }

} //UIRetrieveResultItem
