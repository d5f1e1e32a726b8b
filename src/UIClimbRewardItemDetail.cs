/*
 * One row for a ranking reward tier from ChallengeRankingTemplateVO. IDs 1 to 3 are shown as rank
 * images, and other IDs show the number object. The label comes from the localized depictID. There
 * are three reward icons, and each is shown only when its item type is nonzero.
 */
using UnityEngine;
using FengBao_StaticData;

public class UIClimbRewardItemDetail : UISuperGridItemCtrl
{
    public ChallengeRankingTemplateVO rewardData;
    public UILabel rankLabel;
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;
	
	public UIImageCtrl rankImage;
	public UIImageCtrl rankIcon;
	public GameObject rankNumGo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rewardData = data.mDataBase as ChallengeRankingTemplateVO;
        if (rewardData != null)
        {
            // The template ID is used both as the rank and as the index into the CommonDefine
            // image arrays.
            if (rewardData.ID <= 3)
            {
                rankNumGo.SetActive(false);
				
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rewardData.ID]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rewardData.ID]);
            }
            else
            {
                rankNumGo.SetActive(true);

                rankImage.gameObject.SetActive(false);
            }
            rankLabel.text = StormLocalization.Get(rewardData.depictID);
            RefreshIcon(rewardData.itemType1, rewardData.itemID1, rewardData.itemNum1, iconCtrl1);
            RefreshIcon(rewardData.itemType2, rewardData.itemID2, rewardData.itemNum2, iconCtrl2);
            RefreshIcon(rewardData.itemType3, rewardData.itemID3, rewardData.itemNum3, iconCtrl3);
        }
    }

    /// <summary>
    /// Passes -1 as the count to SetInfo, then writes the count into lblNumber itself using
    /// MUtils.FormatNumber.
    /// </summary>
    void RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
    {
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);
            icon.SetInfo(itemId, itemType, -1);
            icon.lblNumber.text = MUtils.FormatNumber(itemcount);
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }
}
