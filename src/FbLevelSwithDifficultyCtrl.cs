/*
 * Keeps the selected instance difficulty for the level panel's tabs. It notifies UIFbLevelPanel
 * only when the chosen difficulty differs from the stored one, and it refuses tabs whose function
 * is still locked.
 */
using UnityEngine;

public class FbLevelSwithDifficultyCtrl : MonoBehaviour
{
	public UIFbLevelPanel uiFbLevelPanel;

	public UIAnimTabCtrl uiTabCtrl;

	public UIButton3 uiBtnSpecial;

	public UIButton3 uiBtnNightmare;

	private EmFbDifficulty curSelect;

	/// <summary>
	/// The buttons reflect the unlock state of functions 42 and 71. curSelect is set before the tab
	/// is selected, so a handler reached for the same difficulty returns without notifying the
	/// panel. The tab index is the difficulty value minus one.
	/// </summary>
	public void Init(EmFbDifficulty d)
	{
		if (null != this.uiBtnSpecial)
		{
			this.uiBtnSpecial.SetState(RoleDataCenter.IsFunctionOpened(42));
		}

		if (null != this.uiBtnNightmare)
		{
			this.uiBtnNightmare.SetState(RoleDataCenter.IsFunctionOpened(71));
		}
		this.SetDifficulty(d);
		this.uiTabCtrl.SelectTab((int)(d - 1));
	}

	public void OnTabSelected(int index)
	{
		if (index == 0)
		{
			this.OnBtnGoToNormalClicked();
		}
		else if (index == 1)
		{
			this.OnBtnGoToSpecialClicked();
		}
		else
		{
			this.OnBtnGoToNightmareClicked();
		}
	}

	/// <summary>
	/// Tabs 1 and 2 show the function's click tip and stay unselected while locked. Tab 0 and any
	/// other index are selected directly.
	/// </summary>
	public void CheckTabCanSelected(int index)
	{
		if (index == 1)
		{
			if (!RoleDataCenter.IsFunctionOpened(42))
			{
				NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(42, true);
				MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
				return;
			}
		}
		else if (index == 2 && !RoleDataCenter.IsFunctionOpened(71))
		{
			NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(71, true);
			MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
			return;
		}
		this.uiTabCtrl.SelectTab(index);
	}

	public void SetDifficulty(EmFbDifficulty d)
	{
		this.curSelect = d;
	}

	public void OnBtnGoToNormalClicked()
	{
		if (this.curSelect == EmFbDifficulty.Normal)
		{
			return;
		}
		this.SetDifficulty(EmFbDifficulty.Normal);
		this.uiFbLevelPanel.OnSelectedDifficultyChanged(this.curSelect);
	}

	public void OnBtnGoToSpecialClicked()
	{
		if (this.curSelect == EmFbDifficulty.Elite)
		{
			return;
		}
		this.SetDifficulty(EmFbDifficulty.Elite);
		this.uiFbLevelPanel.OnSelectedDifficultyChanged(this.curSelect);
	}

	public void OnBtnGoToNightmareClicked()
	{
		if (this.curSelect == EmFbDifficulty.Nightmare)
		{
			return;
		}
		this.SetDifficulty(EmFbDifficulty.Nightmare);
		this.uiFbLevelPanel.OnSelectedDifficultyChanged(this.curSelect);
	}
}
