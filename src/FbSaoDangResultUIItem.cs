/*
 * Renders one row of sweep results and chains playback on to the next row. Currency and experience
 * rewards go into three fixed icon slots, and other item kinds go into the award grid, whose
 * entries scale in. When the last entry finishes, AwardAnim springs the panel and then calls
 * ShowNextReward; an end row calls ShowLevelUpNotePanel instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class FbSaoDangResultUIItem : UISuperGridItemCtrl
{
	public AwardGridCtrl awardGrid;

	public UILabel waveIndexlabel;

	public GameObject objRewardInfo;

	public GameObject objEndLbl;

	public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

	private SpringPanel springPanel;

	private Transform springTarTrans;

	public void SetContent(List<RewardData> rewardDataList, int tempIndex, bool isEnd = false, SpringPanel sp = null, Transform targetTrans = null)
	{
		this.springPanel = sp;
		this.springTarTrans = targetTrans;
		this.objEndLbl.SetActive(isEnd);
		this.objRewardInfo.SetActive(!isEnd);
		// A null list returns right after the end and reward groups are toggled, leaving the
		// labels and icons as they were.
		if (rewardDataList == null)
		{
			return;
		}
		this.waveIndexlabel.text = string.Format(StormLocalization.Get("warhighest_waveIndex"), tempIndex);
		List<RewardData> list = new List<RewardData>();
		int num = 0;
		bool[] array = new bool[3];
		foreach (RewardData current in rewardDataList)
		{
			switch ((int)current.rewardKind)
			{
				case (int)EItemType.Silver:
				case (int)EItemType.Diamond:
				case (int)EItemType.HeroExp:
				case (int)EItemType.PlayerExp:
					if (current.rewardCount > 0)
					{
						// Only the first three positive currency or experience rewards get a slot.
						// Later ones are still counted but not shown.
						if (num < this.awardCtrlArray.Length)
						{
							this.awardCtrlArray[num].gameObject.SetActive(true);
							this.awardCtrlArray[num].SetInfo(current.rewardId, current.rewardKind, current.rewardCount, null);
							array[num] = true;
						}
						num++;
					}
					break;
				case (int)EItemType.NormalItem:
				case (int)EItemType.EquipmentAndDebris:
				case (int)EItemType.HeroDebris:
				case (int)EItemType.Hero:
				case (int)EItemType.GoodieBag:
				case (int)EItemType.ExpItem:
				case (int)EItemType.ornaments:
					list.Add(current);
					break;
			}
		}
		for (int i = 0; i < array.Length; i++)
		{
			this.awardCtrlArray[i].gameObject.SetActive(array[i]);
		}
		this.awardGrid.ShowAwards(list);
		VoidDelegate callBack = null;
		if (this.awardGrid.listAwardCtrl.Count > 0)
		{
			for (int j = 0; j < this.awardGrid.listAwardCtrl.Count; j++)
			{
				if (j == this.awardGrid.listAwardCtrl.Count - 1)
				{
					if (this.springTarTrans != null)
					{
						callBack = new VoidDelegate(this.AwardAnim);
					}
					else if (isEnd)
					{
						callBack = new VoidDelegate(FbSaoDangResultpanel.Instance.ShowLevelUpNotePanel);
					}
				}
				// Durations grow by 0.1 s per award (0.2, 0.3 and 0.4 s for three), so the
				// callback on the last and longest animation runs after all of them finish.
				UIAnimCenter.StartAnim(base.GetInstanceID(), this.awardGrid.listAwardCtrl[j].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastIn, 0.2f + (float)j * 0.1f, callBack, false);
			}
		}
		else if (this.springTarTrans != null)
		{
			this.AwardAnim();
		}
		else if (isEnd)
		{
			FbSaoDangResultpanel.Instance.ShowLevelUpNotePanel();
		}
	}

	private void AwardAnim()
	{
		Vector3 localPosition = this.springTarTrans.localPosition;
		// Springs the scroll view 230 units up in y from its current position, and the spring's
		// finish triggers the next row.
		this.springPanel.target = new Vector3(localPosition.x, localPosition.y + 230f, localPosition.z);
		this.springPanel.strength = 10f;
		this.springPanel.onFinished = new SpringPanel.OnFinished(FbSaoDangResultpanel.Instance.ShowNextReward);
		this.springPanel.enabled = true;
	}

	private void OnDisable()
	{
		if (this.springPanel != null)
		{
			this.springPanel.enabled = false;
		}
		// Stops the spring and this row's animations, which are keyed by its instance ID.
		UIAnimCenter.StopAnim(base.GetInstanceID());
	}
}
