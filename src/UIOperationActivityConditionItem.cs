using FengBao_StaticData;

/// <summary>
/// One condition of a common activity: its progress text and rewards; a reached condition is
/// claimed, an unreached one leads to the feature that reaches it.
/// </summary>
public class UIOperationActivityConditionItem : UISuperGridItemCtrl
{
    public UILabel progressLabel;
    public AwardGridCtrl awardGrid;
    public UIButton3 getBtn;
    public UIButton3 goBtn;
    public UnityEngine.GameObject gainedObj;

    private OperationCondition conditionData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        conditionData = (OperationCondition)data.mDataBase;
        ActivityItemBean bean = conditionData.activityItemBean;
        progressLabel.text = bean.GetProgressText();
        awardGrid.ShowAwards(bean.itemRewardList);
        getBtn.gameObject.SetActive(bean.rewardState == (int)ActivityRewardState.Finish);
        goBtn.gameObject.SetActive(bean.rewardState == (int)ActivityRewardState.unFinish && !string.IsNullOrEmpty(bean.jumpTo));
        gainedObj.SetActive(bean.rewardState == (int)ActivityRewardState.Gained);
    }

    public void OnGetClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(conditionData.activityList.activityId, conditionData.activityItemBean.activityItemId, 1, true);
    }

    public void OnGoClick()
    {
        OperationActivityDataCenter.Jump(conditionData.activityItemBean.jumpTo);
    }
}
