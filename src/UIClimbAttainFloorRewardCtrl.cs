/*
 * A grid cell for one tower floor reward. It shows up to three reward icons packed from the front,
 * plus exactly one of three buttons: get, got, or not reached. Which button appears depends on the
 * historic max floor and the list of claimed reward ids. The get button sends a claim request
 * using the stored rewardID.
 */
using UnityEngine;

public class UIClimbAttainFloorRewardCtrl : UISuperGridItemCtrl
{
    public UILabel labelFloor;
    public UIIconCtrl[] itemCtrlArray;

    public GameObject gotBtn;
    public GameObject getBtn;
    public GameObject substandardBtn;

    private int rewardID = -1;
    public override void SetInfo(UISuperGridItemInfo data)
    {

        int state = -1; //0:可领取；1:已领取；2:未达到

        LayerRewardTemplateVO vo = (LayerRewardTemplateVO)data.mDataBase;
        this.rewardID = vo.ID;

        labelFloor.text = string.Format(StormLocalization.Get("InfiniteTower_AttainCondition"), vo.reachLayer);

        int iconIndex = 0;
        // Icons are packed in order. For example, if itemType1 and itemType3 are positive and
        // itemType2 is 0, slots 0 and 1 are filled and the remaining slots are hidden.
        if (vo.itemType1 > 0)
        {
            itemCtrlArray[iconIndex++].SetInfo(vo.itemID1, vo.itemType1, vo.itemNum1);
        }
        if (vo.itemType2 > 0)
        {
            itemCtrlArray[iconIndex++].SetInfo(vo.itemID2, vo.itemType2, vo.itemNum2);
        }
        if (vo.itemType3 > 0)
        {
            itemCtrlArray[iconIndex++].SetInfo(vo.itemID3, vo.itemType3, vo.itemNum3);
        }

        for (int i = 0; i < itemCtrlArray.Length; i++)
        {
            itemCtrlArray[i].gameObject.SetActive(i < iconIndex);
        }

        // A floor above historymaxpass gives state 2. Otherwise the state is 1 if the reward was
        // already claimed, or 0 if it can be claimed.
        if (vo.reachLayer > InfiniteTowerDataCenter.climbInfo.historymaxpass)
        {
            //未达到
            state = 2;
        }
        else
        {
            state = HasRewardGot(vo.ID) ? 1 : 0;
        }

        getBtn.SetActive(state == 0);
        gotBtn.SetActive(state == 1);
        substandardBtn.SetActive(state == 2);
    }

    /// <summary>
    /// A linear scan over passrewardids. UIClimbRankingPanel also uses it to choose which reward to
    /// scroll to.
    /// </summary>
    public static bool HasRewardGot(int id)
    {
        foreach (int rewardID in InfiniteTowerDataCenter.climbInfo.passrewardids)
        {
            if (id == rewardID)
            {
                return true;
            }
        }
        return false;
    }



    public void OnGetBtnClicked()
    {
        ClimbCGMessage.CG_Pass_Reward(rewardID, true);
    }
}
