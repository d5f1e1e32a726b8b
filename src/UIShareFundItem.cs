/*
 * Grid cell for one share task. SetData looks up the template by shareid, shows its name and up to
 * three rewards, and turns on the one object that matches the status. The share button posts a
 * link to the WeChat timeline, and the server is told of the share only in WeChat's callback. The
 * reward button claims the reward. Both buttons use the template stored by the last SetData call.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIShareFundItem : UISuperGridItemCtrl {
    public List<AwardCtrl> shareRewards;
    public GameObject unreachObj;
    public GameObject shareObj;
    public GameObject rewardObj;
    public GameObject GainObj;
    public UILabel prompt;
    ShareTemplateVO tmpl;

    public void SetData(Share share) {
        tmpl = ShareTemplateVODataCenter.GetTemplateVO(share.shareid);
        // An unknown shareid returns before any widget changes.
        if (tmpl == null) {
            return;
        }
        prompt.text = StormLocalization.Get(tmpl.shareName);
        RewardData reward1 = new RewardData();
        reward1.rewardKind = tmpl.itemRewardType1;
        reward1.rewardId = tmpl.itemRewardID1;
        reward1.rewardCount = tmpl.itemRewardAmount1;
        RewardData reward2 = new RewardData();
        reward2.rewardKind = tmpl.itemRewardType2;
        reward2.rewardId = tmpl.itemRewardID2;
        reward2.rewardCount = tmpl.itemRewardAmount2;
        RewardData reward3 = new RewardData();
        reward3.rewardKind = tmpl.itemRewardType3;
        reward3.rewardId = tmpl.itemRewardID3;
        reward3.rewardCount = tmpl.itemRewardAmount3;
        // A reward slot is hidden when its kind is 0, but its data is still assigned. The list
        // needs at least three entries.
        shareRewards[0].gameObject.SetActive(reward1.rewardKind != 0);
        shareRewards[1].gameObject.SetActive(reward2.rewardKind != 0);
        shareRewards[2].gameObject.SetActive(reward3.rewardKind != 0);
        shareRewards[0].SetRewardData(reward1, false);
        shareRewards[1].SetRewardData(reward2, false);
        shareRewards[2].SetRewardData(reward3, false);
        // All four status objects are hidden first, so a reused cell shows only the current
        // status; a status outside the four cases shows none.
        unreachObj.SetActive(false);
        shareObj.gameObject.SetActive(false);
        rewardObj.gameObject.SetActive(false);
        GainObj.gameObject.SetActive(false);
        switch (share.status) {
            case (int)ShareStatu.UNREACH:  //未解锁
                unreachObj.SetActive(true);
                break;
            case (int)ShareStatu.SHARE:  //去分享
                shareObj.gameObject.SetActive(true);
                break;
            case (int)ShareStatu.REWARD: //领取
                rewardObj.gameObject.SetActive(true);
                break;
            case (int)ShareStatu.GAIN:  //已获得
                GainObj.gameObject.SetActive(true);
                break;
        }
    }

    public override void SetInfo(UISuperGridItemInfo data) {
        Share share = (data.mDataBase as Share);
        if (share == null)
            return;
        SetData(share);
    }

    public void ShareClick() {
        // The package download URL is preferred; the template's link is used only when that URL is
        // null or empty.
        string downloadUrl = UpdateVersionManager.downloadPackageUrl;
        if (string.IsNullOrEmpty(downloadUrl))
            downloadUrl = tmpl.sharelink;
        WeiXinUtil.GetInstance().SendLinkMessage(tmpl.shareDes, tmpl.shareDes, downloadUrl, WeiXinUtil.SceneType.WXSceneTimeline, delegate() {
            // The server hears of the share only if WeChat invokes this callback.
            ShareCGMessage.CG_Share(tmpl.taskID);
        });
    }

    public void RewardClick() {
        ShareCGMessage.CG_Give_ShareReward(tmpl.taskID);
    }
}
