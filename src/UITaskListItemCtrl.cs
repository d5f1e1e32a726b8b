/*
 * Fills one task row from UITaskInfoData: type marker, text, progress, a level-condition hint,
 * rewards and the go or commit button. Start wires both buttons to GoTrace and Commit by name, and
 * SetInfo chooses labels and buttons from the task's server state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务列表主类型任务列表每一条目成员的UI控制。
/// </summary>
public class UITaskListItemCtrl : UISuperGridItemCtrl 
{
	public UILabel taskTypeLabel;
	public UILabel taskNameLabel;
	public UILabel taskProgressLabel;
	public UILabel taskConditionLabel;
	public UILabel taskTipsLabel;
	public UIButton3 goBtn;
	public UIButton3 commitBtn;

	public GameObject newMark;
	public GameObject newMarkEffect;

	public AwardGridCtrl awardGrid;

	private UITaskInfoData taskData;

	public GameObject taskType_mainMark;
	public GameObject taskType_VIP;
	public GameObject taskType_Branch;

	void Start()
	{
		commitBtn.AddHandleFunction(gameObject, "Commit");
		goBtn.AddHandleFunction(gameObject, "GoTrace");
	}

	private void ShowTaskType(ETaskTypeDefine taskType)
	{
		taskType_mainMark.SetActive(taskType == ETaskTypeDefine.TRUNK);
		taskType_VIP.SetActive(taskType == ETaskTypeDefine.VIP);
		taskType_Branch.SetActive(taskType == ETaskTypeDefine.BRANCH);
	}

	public override void SetInfo(UISuperGridItemInfo data)
	{
		taskData = (UITaskInfoData)data.mDataBase;

		ShowTaskType((ETaskTypeDefine)taskData.templetaData.type);

		taskNameLabel.text = string.IsNullOrEmpty(taskData.templetaData.depictID)? string.Empty : StormLocalization.Get(taskData.templetaData.depictID);
		taskTipsLabel.text = string.IsNullOrEmpty(taskData.templetaData.tipsID) ? string.Empty : StormLocalization.Get(taskData.templetaData.tipsID);
		int count = taskData.serverData.count;
		int maxCount = taskData.templetaData.value2;
		//特殊处理，目前只有升级条件的情况
		if (taskData.templetaData.conditions == (int)ETaskCondtion.TASK_UPGRADE_POS)
		{
			count = count < maxCount ? 0 : 1;
			maxCount = 1;
		}
		// One color tag when the goal is met and another while count is below maxCount.
		string color = "[00ff00]";
		if (count < maxCount)
		{
			color = "[ff0000]";
		}
		taskProgressLabel.text = color + count + "/" +  maxCount;
		bool isNew = (taskData.serverData.taskNewState == 1);
		newMark.SetActive(isNew);
		newMarkEffect.SetActive(isNew);

		List<RewardData> list = TaskLogic.GetTaskAwardList(taskData.templetaData);

		ShowConditionLabel();
		CreateItemCtrl(list);

		ShowBtn();
	}

	private void ShowConditionLabel()
	{
		if (taskData != null)
		{
			ETaskState taskState = (ETaskState)taskData.serverData.taskState;
			if (taskState == ETaskState.CannotReceive)
			{
				taskConditionLabel.gameObject.SetActive(true);
				taskConditionLabel.text = string.Format(StormLocalization.Get("Id_TASK_CONDITION_LEVEL"), taskData.templetaData.level);
			}
			else
			{
				taskConditionLabel.gameObject.SetActive(false);
			}
		}
	}

	private void ShowBtn()
	{
		// CannotReceive hides commit and disables go without changing go's visibility; FINISH
		// changes nothing.
		ETaskState taskState = (ETaskState)taskData.serverData.taskState;
		switch (taskState)
		{
			case ETaskState.CannotReceive:
				commitBtn.gameObject.SetActive(false);
				goBtn.isEnabled = false;
				break;
			case ETaskState.RECEIVE:
				goBtn.gameObject.SetActive(true);
				commitBtn.gameObject.SetActive(false);
				goBtn.isEnabled = true;
				break;
			case ETaskState.CANFINISH:
				goBtn.gameObject.SetActive(false);
				commitBtn.gameObject.SetActive(true);
				break;
			case ETaskState.FINISH:
				//不应该发生
				break;
		}
	}

	private void GoTrace()
	{
		TaskLogic.GetInstance().GoTrace(taskData);
	    // A positive guideID sends the guide event with 8000 subtracted. For example, guideID 8012
	    // passes 12.
	    if (taskData.templetaData.guideID > 0)
	    {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, taskData.templetaData.guideID - 8000);
	    }
	}

	private void Commit()
	{
        // The commit request is sent only when the server state is CANFINISH.
        if (taskData.serverData.taskState == (int)ETaskState.CANFINISH)
	    {
	        TaskCGMessage.CG_Task_CommitTask(taskData.serverData.taskId);
	    }
		
	}

	public void CreateItemCtrl(List<RewardData> itemList)
	{
		awardGrid.ShowAwards(itemList);
	}
}
