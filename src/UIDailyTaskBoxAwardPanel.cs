/*
 * Popup that shows a box's reward list and a button matching the box's state. It runs an action
 * supplied by the caller when the reward is claimed. SetInfo has to run before any click, because
 * it stores the handler that the claim button calls before the panel closes itself.
 */
using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;


public class UIDailyTaskBoxAwardPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 操作处理函数
    /// </summary>
    private CommonDefine.voidfunc handleFunc=null;
    /// <summary>
    /// 奖励列表
    /// </summary>
    private List<RewardData> rewardList=null; 

    /// <summary>
    /// 按钮状态
    /// </summary>
    private BoxStaus status;

    /// <summary>
    /// 可领取点击按钮
    /// </summary>
    public UIButton btnGetAward;
    
    /// <summary>
    /// 不可领取点击按钮
    /// </summary>
    public UIButton btnCanNotGetAward;

    public UILabel lblGetAward;
    public UILabel lblCanNotGetAward;

    /// <summary>
    /// 奖励物品
    /// </summary>
    public AwardGridCtrl awardGrid;

    protected override void _OnOpen(params object[] obj)
    {
    }

    protected override void _OnClose()
    {
    }

    /// <summary>
    /// Both labels get the same text, so whichever button is visible shows it. Only CanOpen shows
    /// the claim button. The close and Opened states show the inactive button. Any other status
    /// hides both buttons and leaves the labels as they were.
    /// </summary>
    public void SetInfo(List<RewardData> RewardList, BoxStaus status, CommonDefine.voidfunc func)
    {
        rewardList = RewardList;
        this.status = status;
        handleFunc = func;

        //根据状态设置文字
        if (this.status == BoxStaus.CanOpen)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_CanGet");

            btnGetAward.gameObject.SetActive(true);
            btnCanNotGetAward.gameObject.SetActive(false);
        }
        else if (this.status == BoxStaus.close)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach");

            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else if(this.status == BoxStaus.Opened)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");

            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else
        {
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(false);
        }

        // The reward grid is filled for every status, including the one that hides both buttons.
        awardGrid.ShowAwards(rewardList);
    }

    #region NGUI回调

    /// <summary>
    /// 领取奖励回掉
    /// </summary>
    public void OnBtnGetAwardClick()
    {
        //处理操作
        handleFunc();
        //关闭面板
        CloseClick();
    }

    /// <summary>
    /// 关闭回调
    /// </summary>
    public void OnClick()
    {
        // Closing this way doesn't run the stored handler, so nothing is claimed.
        CloseClick();
    }
    #endregion
}
