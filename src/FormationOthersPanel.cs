/*
 * Shows another player's formation read-only: slot icons, an optional pet icon, and a heroes' or
 * pet's attribute view. _OnOpen builds the slots once from OtherPlayerDataCenter and selects the
 * pet when there is one, otherwise the first slot. The click handlers switch between the hero and
 * pet attribute controls, and selectedUpHero tracks which slot is highlighted. Public callbacks
 * refresh the hero view when the other player's hero or equipment data arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FormationOthersPanel : UIPanelCtrlBase
{
    #region members defination

    public static FormationOthersPanel instance;

    public FormationPanelHeroAttributeCtrl heroAttributeCtrl;
    public FormationPanelPetAttributeCtrl petAttributeCtrl;
    
	public List<ArenaUpHeroItemCtrl> arenaUpHeroItemList;
	
	public BeastIconCtrl petIconCtrl;
	public GameObject petSelectedMark;
	public Transform lineUpHeroGroup;

    /// <summary>
    /// The highlighted slot, or null while the pet is selected.
    /// </summary>
    private ArenaUpHeroItemCtrl selectedUpHero;

	#endregion

	#region UIPanelCtrlBase functions


	protected override void _OnOpen(params object[] objs)
	{
        instance = this;

        SetLineUpHero();
	}

	protected override void _OnClose()
	{
		DisplayModelManager.Release();

		instance = null;
	}
	#endregion

	#region private functions

	private void SetLineUpHero()
	{
		Debug.Log("SetLineUpHero 只调用一次");
		// Requires the other player's info to have arrived; otherwise nothing is drawn.
		if (OtherPlayerDataCenter.othersInfo == null)
		{
			Debug.LogError("others info has not received");
			return;
		}

		List<ArenaEmbattleInfo> fromationInfo = OtherPlayerDataCenter.othersFomation;
		for (int i = 0; i < arenaUpHeroItemList.Count; i++)
		{
			// Slots beyond the length of the received formation are set up as locked.
			arenaUpHeroItemList[i].Init(i + 1, (i + 1) > fromationInfo.Count, null);
		}

		for (int i = 0; i < arenaUpHeroItemList.Count && i < fromationInfo.Count; i++)
		{
			ArenaEmbattleInfo info = i < fromationInfo.Count ? fromationInfo[i] : null;
			// A null entry or a zero hero key marks an empty slot.
			if (info != null && info.heroKey != 0)
			{
				arenaUpHeroItemList[i].SetData(OtherPlayerDataCenter.GetOthersHeroData(info.heroKey));
			}
			else
			{
				arenaUpHeroItemList[i].SetData(null, true);
			}
			arenaUpHeroItemList[i].Select(selectedUpHero == arenaUpHeroItemList[i]);
		}
	    RolePet pet = OtherPlayerDataCenter.othersInfo.godBeast;
		// A pet ID of 0 means no pet, so its icon is hidden and the hero row moves to x 0 instead
		// of 58.
		if (pet.petId == 0)
		{
			petIconCtrl.gameObject.SetActive(false);

			Vector3 linepos = lineUpHeroGroup.transform.localPosition;
			lineUpHeroGroup.transform.localPosition = new Vector3(0, linepos.y, linepos.z);

			// When slot 0 is empty, the click handler returns early and no hero is selected.
			OnHeroUpItemClicked(arenaUpHeroItemList[0]);
		}
		else
		{
			petIconCtrl.gameObject.SetActive(true);
			petIconCtrl.SetIcon(pet);
			Vector3 linepos = lineUpHeroGroup.transform.localPosition;
			lineUpHeroGroup.transform.localPosition = new Vector3(58, linepos.y, linepos.z);

			OnPetClicked();
		}
	}

	#endregion

	#region interface response

    public void OnOthersEquimentOrnamentReceived()
    {
        heroAttributeCtrl.SetEquipWithHeroEquipInfo();
    }

	public void OnHeroUpItemClicked(ArenaUpHeroItemCtrl ctrl)
	{
		// Empty slots are ignored, so the current selection stays.
		if (ctrl.thisHeroData == null)
		{
			return;
		}

        heroAttributeCtrl.gameObject.SetActive(true);
        petAttributeCtrl.gameObject.SetActive(false);


		petSelectedMark.SetActive(false);

        if (selectedUpHero != null)
        {
            selectedUpHero.Select(false);
        }

        selectedUpHero = ctrl;
        selectedUpHero.Select(true);

        // 显示英雄属性界面
	    heroAttributeCtrl.SetData(OtherPlayerDataCenter.GetOthersHeroData(ctrl.thisHeroData.heroServerData.key, true));
	}


	public void OnPetClicked()
	{
		if (selectedUpHero != null)
		{
			selectedUpHero.Select(false);
			selectedUpHero = null;
		}

		petSelectedMark.SetActive(true);

        heroAttributeCtrl.gameObject.SetActive(false);
        petAttributeCtrl.gameObject.SetActive(true);
		petAttributeCtrl.SetData();
    }

    /// <summary>
    /// Refreshes the attribute view only when the received hero matches the selected slot by
    /// template hero ID.
    /// </summary>
    public void OnOnOthersHeroDataReceived(HeroData data)
    {
        if (selectedUpHero == null)
            return;
        if (selectedUpHero.thisHeroData.heroTmpl.heroID == data.heroTmpl.heroID)
            heroAttributeCtrl.SetData(selectedUpHero.thisHeroData);
    }
	#endregion
}
