/*
 * Task panel that shows the task list and reward results and anchors two tutorial guide points on
 * the first row's buttons. The guides start hidden on open and are shown only once ShowTaskList
 * gets at least one entry. Resuming asks TaskLogic for fresh data, and closing discards it.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 任务界面
 * */
public class UITaskPanel : UIPanelCtrlBase
{
	/// <summary>
	/// 任务列表 
	/// </summary>
	public UISuperGrid itemList;
	public UIMoneyCtrl moneyCtrl;
	public GameObject listItemPrefab;
	public TaskResultPanel resultPanel;//点击全部交付后的界面显示

    //点击任务项的时候，高亮按钮
    public GuideMountPointCtrl deliverMountPoint;
    public GuideMountPointCtrl gotoMountPoint;

    protected override void _OnOpen(params object[] obj)
    {
        deliverMountPoint.gameObject.SetActive(false);
        gotoMountPoint.gameObject.SetActive(false);

        base._OnOpen(obj);
	}
	protected override void _OnPause()
	{
		base._OnPause();
	}
	protected override void _OnResume()
	{
		base._OnResume();

		TaskLogic.GetInstance().RequestTaskData();
	}

	protected override void _OnClose()
	{
		base._OnClose();

		TaskLogic.GetInstance().RemoveTaskData();
	}
	/// <summary>
	/// 显示确定收到的任务数据
	/// </summary>
	/// <param name="infoDatas"></param>
	public void ShowTaskList(List<UITaskInfoData> infoDatas)
	{
		// The list must be built before reading itemObjList[0], and the row prefab needs a
		// UITaskListItemCtrl with commit and go buttons.
		itemList.SetInfoList<UITaskInfoData>(infoDatas, listItemPrefab, false, false);

        //根据第一项的按钮位置设定上按钮指引的位置
        if (infoDatas.Count>0)
        {
            var itemObj=itemList.itemObjList[0];
            var itemCtrl = itemObj.GetComponent<UITaskListItemCtrl>();

            var btnT=itemCtrl.commitBtn.transform;
            // Each guide is moved onto its button's world position and bound to that button
            // object.
            deliverMountPoint.transform.position = btnT.position;
            deliverMountPoint.bindOjbect = btnT.gameObject;
            deliverMountPoint.gameObject.SetActive(true);

            var btnT2 = itemCtrl.goBtn.transform;
            gotoMountPoint.transform.position = btnT2.position;
            gotoMountPoint.bindOjbect = btnT2.gameObject;
            gotoMountPoint.gameObject.SetActive(true);
        }
               
	}
    /// <summary>
    /// 显示奖励物品
    /// </summary>
    /// <param name="rewardInfo"></param>
	public void ShowTaskReward(List<RewardData> rewardInfo)
	{
		resultPanel.gameObject.SetActive(true);
		resultPanel.SetContent(rewardInfo);
	}
}
