/*
 * Previews the three star-threshold rewards for one floor. It sums the star counts in the current
 * climbInfo.passStarList and loads the templates with ids floor*100 + 13, +23 and +33. It fills
 * three icon slots per tier and marks each tier as reached at 3, 6 and 9 stars. SetItemInfo hides
 * any slot whose reward count is 0.
 */
using UnityEngine;

public class InfiniteTowerPanelAwardsPreviewPage : MonoBehaviour
{
    public UILabel starCount;
    public UIIconCtrl[] awardsAItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsBItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsCItems = new UIIconCtrl[3];
    public GameObject[] gotTipArray = new GameObject[3];
    public GameObject[] notGotTipArray = new GameObject[3];

    public void SetData(int floor)
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        int sumStars = 0;

        // These are the stars earned on the floor in progress, taken from climbInfo. They are not
        // the previous floor's list that the main panel uses.
        foreach (PassStar passStar in climbInfo.passStarList)
        {
            sumStars += passStar.starcount;
        }

        starCount.text = sumStars.ToString();


        // For floor 7, for example, the tiers are 713, 723 and 733.
        int id = floor * 100 + 10 + 3;  // 3星通关奖励
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
        // A missing template logs an error and stops. Later tiers keep whatever they showed
        // before.
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + id + " is not found");
            return;
        }

        SetItemInfo(awardsAItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsAItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsAItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);
        // The got and not-got tips are exact opposites. With 6 stars, for example, tiers A and B
        // show as got and tier C as not got.
        gotTipArray[0].SetActive(sumStars >= 3);
        notGotTipArray[0].SetActive(sumStars < 3);

        id += 10; // 6星通关奖励
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + id + " is not found");
            return;
        }

        SetItemInfo(awardsBItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsBItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsBItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);
        gotTipArray[1].SetActive(sumStars >= 6);
        notGotTipArray[1].SetActive(sumStars < 6);

        id += 10;  // 9星通关奖励
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + id + " is not found");
            return;
        }

        SetItemInfo(awardsCItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsCItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsCItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);
        gotTipArray[2].SetActive(sumStars >= 9);
        notGotTipArray[2].SetActive(sumStars < 9);
    }

    public void SetItemInfo(UIIconCtrl ctrl, int itemID, int itemType, int itemCount)
    {
        // A count of 0 marks an empty reward slot, and the icon is hidden instead of being filled.
        if (itemCount == 0)
        {
            ctrl.gameObject.SetActive(false);
        }
        else
        {
            ctrl.gameObject.SetActive(true);
            ctrl.SetInfo(itemID, itemType, itemCount);
        }
    }

    public void OnCloseBtnClicked()
    {
        gameObject.SetActive(false);
    }
}
