/*
 * Runs the daily task panel: a grid of tasks, a points counter with a progress bar, and four
 * reward boxes. _OnOpen subscribes RefreshTaskList to the list, update and reward events and
 * RefreshIntegral to the points event, and _OnClose removes the same four callbacks. Box clicks
 * call ShowBoxRewardPanel, which gathers the box rewards and opens a reward panel whose confirm
 * sends the claim request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDailyTaskPanel : UIPanelCtrlBase
{
	#region members defination

	/// <summary>
	/// taskBoxList must hold at least this many entries, because RefreshTaskBoxs indexes it
	/// directly.
	/// </summary>
	private const int BoxNum = 4;

	public UISuperGrid superGrid;
	
    public GameObject itemPerfab;

	#region 积分及奖励

	public UIImageCtrl jifenImage;
	public UILabel integralLabel;
	public UISlider progressSlider;

	public List<UIDailyTaskBox> taskBoxList;

	public CommonRewardPanel boxRewardPanel;
	public UIButton boxRewardConfirmButton;

	#endregion

	public GuideMountPointCtrl guideMountPoint;    //新手指引

	private UIDailyTaskBox curBox;

	#endregion
	
	#region override 

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		

		guideMountPoint.gameObject.SetActive(false);
       
		// All three task events share one handler, which re-sorts and redraws the whole list.
		DynamicDataCenter.RequestData(EmDataType.DailyTaskList, RefreshTaskList, true);
		DynamicDataCenter.RequestData(EmDataType.DailyTaskUpdate, RefreshTaskList, true);
		DynamicDataCenter.RequestData(EmDataType.DailyTaskReward, RefreshTaskList, true);
		DynamicDataCenter.RequestData(EmDataType.DailyTaskIntegral, RefreshIntegral, true);

	}

	protected override void _OnClose()
	{
		base._OnClose();

		DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskList, RefreshTaskList);
		DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskUpdate, RefreshTaskList);
		DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskReward, RefreshTaskList);
		DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskIntegral, RefreshIntegral);
	}

    #endregion
    private void RefreshTaskList(params object[] paras)
    {
        List<DailyTaskData> dailyTaskList = DailyTaskDatacenter.GetDailyTaskList();
        // Sorts in place using DailyTaskData's own ordering.
        dailyTaskList.Sort();
        RefreshGrid(dailyTaskList);
    }

    private void RefreshIntegral(params object[] paras)
    {
		jifenImage.SetImage(9000510);

        integralLabel.text = DailyTaskDatacenter.integral.ToString();
        // Template 4's code is used as the full-bar total; for example, 60 points against 120
        // gives a bar at 0.5.
        int totalIntegral = dailychestTemplateVODataCenter.GetTemplateVO(4).code;
        progressSlider.value = (float)DailyTaskDatacenter.integral / (float)totalIntegral;
        // Boxes are redrawn on each points change so that their states follow the new total.
        RefreshTaskBoxs();
    }

    #region 宝箱

    public void RefreshTaskBoxs()
	{
		for(int i=0; i<BoxNum; i++)
		{
			// Box i uses template i+1, so templates 1 to 4 map to boxes 0 to 3.
			dailychestTemplateVO boxTemplate = dailychestTemplateVODataCenter.GetTemplateVO(i+1);
			taskBoxList[i].SetInfo(boxTemplate, this);
		}
	}

	#endregion
	
#region refresh
    public void RefreshGrid(List<DailyTaskData> list)
    {
        // A null or empty list clears the grid and leaves the guide marker hidden.
        if (list == null || list.Count == 0)
        {
            superGrid.ClearObjList();
            return;
        }

        superGrid.SetInfoList(list, itemPerfab);

        // The guide marker is placed on the first item's deliver button after each non-empty
        // refresh.
        GameObject firstItem = superGrid.itemObjList[0];
        UIDailyTaskItem item = firstItem.GetComponent<UIDailyTaskItem>();
        guideMountPoint.bindOjbect = item.deliverBtn;
        guideMountPoint.transform.position = guideMountPoint.bindOjbect.transform.position;
        guideMountPoint.gameObject.SetActive(true);
    }
#endregion

    #region boxReward
	public void ShowBoxRewardPanel(UIDailyTaskBox box)
	{
		if(box == null || box.tmplData == null)
			return;

		// Kept so the confirm callback and OnBoxRewardPanelClose know which box is being claimed.
		curBox = box;
		dailychestTemplateVO tempVO = box.tmplData;
		List<RewardData> temp = new List<RewardData>();
		// Each of the four reward slots is added only when its type is above 0, so the list holds
		// 0 to 4 entries in slot order.
		if(tempVO.type1>0)
		{
			RewardData dt = new RewardData();
			dt.rewardKind = tempVO.type1;
			dt.rewardId = tempVO.id1;
			dt.rewardCount = tempVO.num1;
			temp.Add(dt);
		}

		if(tempVO.type2>0)
		{
			RewardData dt = new RewardData();
			dt.rewardKind = tempVO.type2;
			dt.rewardId = tempVO.id2;
			dt.rewardCount = tempVO.num2;
			temp.Add(dt);
		}

		if(tempVO.type3>0)
		{
			RewardData dt = new RewardData();
			dt.rewardKind = tempVO.type3;
			dt.rewardId = tempVO.id3;
			dt.rewardCount = tempVO.num3;
			temp.Add(dt);
		}

		if(tempVO.type4>0)
		{
			RewardData dt = new RewardData();
			dt.rewardKind = tempVO.type4;
			dt.rewardId = tempVO.id4;
			dt.rewardCount = tempVO.num4;
			temp.Add(dt);
		}

		UIDailyTaskBoxAwardPanel boxAwardPanel = UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel") as UIDailyTaskBoxAwardPanel;
		boxAwardPanel.SetInfo(temp, box.status, delegate{
			// Reads curBox when confirm is pressed, not when the panel opens, so a later box click
			// changes which ID is sent.
			TaskCGMessage.CG_TaskDaily_IntegrationReward(curBox.tmplData.id);
			});
	}

	public void OnBoxRewardPanelClose()
	{
		boxRewardPanel.gameObject.SetActive(false);
		if(curBox != null)
		{
			// Sends the claim only for a box that can be opened, then clears curBox so a second
			// close sends nothing.
			if(curBox.status == BoxStaus.CanOpen)
			{
				TaskCGMessage.CG_TaskDaily_IntegrationReward(curBox.tmplData.id);
				curBox = null;
			}
		}
	}
    #endregion
}
