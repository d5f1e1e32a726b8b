/*
 * Plays back a sweep result message one wave at a time. Opening stores the static instance that
 * rows call back through, clears earlier rows, queues each RewardsInfo and shows the first. Each
 * row's spring scroll calls ShowNextReward, which adds the next row or, once the queue is empty,
 * an end row with all rewards merged. That end row calls ShowLevelUpNotePanel, and closing clears
 * the rows and checks for a level-up again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class FbSaoDangResultpanel : UIPanelCtrlBase
{
	public GameObject btnSureGo;

	public UILabel lblSaoDangTimes;

	public GameObject resultItemPrefab;

	public UIScrollView saodangScrollView;

	public UIPanel saodangPanel;

	public UIGrid saodangGrid;

	public GameObject doubleRewardTip;

	private int curResultIndex;

	private Queue<RewardsInfo> saoDangOneResultQueue;

	private List<RewardsInfo> saoDangOneResultList;

	private List<GameObject> rewardObjList = new List<GameObject>();

	public static bool isOpened = false;

	private static FbSaoDangResultpanel instance;

	public static FbSaoDangResultpanel Instance
	{
		get
		{
			return FbSaoDangResultpanel.instance;
		}
	}

	protected override void _OnOpen(params object[] obj)
	{
		FbSaoDangResultpanel.instance = this;
		this.ClearObjs();
		FbSaoDangResultpanel.isOpened = true;
		this.btnSureGo.SetActive(false);
		base._OnOpen(new object[0]);
		if (obj != null && obj.Length > 0)
		{
			this.SetShowDataFromServer((GC_War_End_Msg)obj[0]);
			// Needs at least one RewardsInfo, because Queue.Dequeue throws on an empty queue.
			this.ShowOneReward(this.saoDangOneResultQueue.Dequeue());
		}
	}

	protected override void _OnClose()
	{
		FbSaoDangResultpanel.isOpened = false;
		this.ClearObjs();
		this.CheckRoleLevelUp();
		base._OnClose();
	}

	private void ClearObjs()
	{
		this.curResultIndex = 0;
		// Undoes the scrolling that the row springs applied, so a reopened panel starts from its
		// original position.
		this.saodangPanel.transform.localPosition = Vector3.zero;
		this.saodangPanel.clipOffset = Vector2.zero;
		for (int i = 0; i < this.rewardObjList.Count; i++)
		{
			UnityEngine.Object.Destroy(this.rewardObjList[i]);
		}
		this.rewardObjList.Clear();
	}

	private void ShowOneReward(RewardsInfo tempInfo)
	{
		// Rows are numbered from 1, and this number becomes the row's wave index label.
		this.curResultIndex++;
		GameObject gameObject = NGUITools.AddChild(this.saodangGrid.gameObject, this.resultItemPrefab);
		this.rewardObjList.Add(gameObject);
		this.saodangGrid.Reposition();
		FbSaoDangResultUIItem component = gameObject.GetComponent<FbSaoDangResultUIItem>();
		SpringPanel springPanel = this.saodangScrollView.gameObject.GetComponent<SpringPanel>();
		if (springPanel == null)
		{
			springPanel = this.saodangScrollView.gameObject.AddComponent<SpringPanel>();
		}
		component.SetContent(tempInfo.rewardDataList, this.curResultIndex, false, springPanel, this.saodangScrollView.transform);
		// Row and award colliders stay off during playback and are turned back on in
		// ShowLevelUpNotePanel.
		this.EnableCollider(component, false);
	}

	private void EnableCollider(FbSaoDangResultUIItem saodangItem, bool enableCollider)
	{
		saodangItem.GetComponent<BoxCollider>().enabled = enableCollider;
		foreach (AwardCtrl current in saodangItem.awardGrid.listAwardCtrl)
		{
			current.GetComponent<BoxCollider>().enabled = enableCollider;
		}
	}

	public void ShowNextReward()
	{
		// A spring that finishes after the panel is hidden ends the chain here.
		if (!MUtils.IsActive(base.transform))
		{
			return;
		}
		if (this.saoDangOneResultQueue.Count > 0)
		{
			this.ShowOneReward(this.saoDangOneResultQueue.Dequeue());
		}
		else
		{
			GameObject gameObject = NGUITools.AddChild(this.saodangGrid.gameObject, this.resultItemPrefab);
			this.rewardObjList.Add(gameObject);
			this.saodangGrid.Reposition();
			FbSaoDangResultUIItem component = gameObject.GetComponent<FbSaoDangResultUIItem>();
			// The end row gets index 0 and no spring, so it ends the chain through
			// ShowLevelUpNotePanel.
			component.SetContent(this.SetShowEndData(), 0, true, null, null);
		}
	}

	private void SetShowDataFromServer(GC_War_End_Msg msg)
	{
		TDDebug.LogNet("打开结果界面", DebugLevel.Detail);
		// The queue and list are rebuilt only while the panel is active in the hierarchy.
		if (base.gameObject.activeInHierarchy)
		{
			this.lblSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_Complete_SD_Times"), msg.RewardsList.Count.ToString());
			this.saoDangOneResultQueue = new Queue<RewardsInfo>();
			this.saoDangOneResultList = new List<RewardsInfo>();
			foreach (RewardsInfo current in msg.RewardsList)
			{
				this.saoDangOneResultQueue.Enqueue(current);
				this.saoDangOneResultList.Add(current);
			}
		}
		this.doubleRewardTip.SetActive(OperationActivityDataCenter.IsActivityOpen(ActivityType.WAR_REWARD_DOUBLE));
	}

	/// <summary>
	/// Merges all rows' rewards by id and kind, summing their counts: silver 100, item A x2 and
	/// silver 50 give silver 150 and item A x2. An empty input logs an error and returns an empty
	/// list.
	/// </summary>
	private List<RewardData> SetShowEndData()
	{
		List<RewardData> list = new List<RewardData>();
		List<RewardData> list2 = new List<RewardData>();
		for (int i = 0; i < this.saoDangOneResultList.Count; i++)
		{
			list.AddRange(this.saoDangOneResultList[i].rewardDataList);
		}
		if (list.Count > 0)
		{
			list2.Add(list[0]);
		}
		else
		{
			Debug.LogError("Reward length is wrong!");
		}
		bool flag = false;
		for (int j = 1; j < list.Count; j++)
		{
			flag = false;
			RewardData rewardData = list[j];
			for (int k = 0; k < list2.Count; k++)
			{
				if (list2[k].rewardId == rewardData.rewardId && list2[k].rewardKind == rewardData.rewardKind)
				{
					list2[k].rewardCount += rewardData.rewardCount;
					flag = true;
				}
			}
			if (!flag)
			{
				list2.Add(rewardData);
			}
		}
		return list2;
	}

	public void ShowLevelUpNotePanel()
	{
		this.btnSureGo.SetActive(true);
		for (int i = 0; i < this.rewardObjList.Count; i++)
		{
			// Adds a UIDragScrollView once per row so the rows can drag the scroll view.
			if (this.rewardObjList[i].GetComponent<UIDragScrollView>() == null)
			{
				this.rewardObjList[i].AddComponent<UIDragScrollView>();
			}
			this.EnableCollider(this.rewardObjList[i].GetComponent<FbSaoDangResultUIItem>(), true);
		}
		this.CheckRoleLevelUp();
	}

	private void CheckRoleLevelUp()
	{
		if (RoleDataCenter.isShowLevelUpPanel)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/LevelUpNotepanel");
		}
	}

	private void OnClick()
	{
		this.CloseClick();
	}
}
