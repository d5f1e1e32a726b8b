/*
 * Fills a detailed contest player card: portrait, name, VIP, level, club, total power, pet and up
 * to one hero item per slot. SetContent also shows a win or lose badge by comparing a winner id
 * with the player's roleKey. A null player hides the detail section and shows a default portrait.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CompetitionRoleInfoCtrl : MonoBehaviour
{
	public UIImageCtrl roleIcon;

	public UILabel nameLabel;

	public UIVIPCtrl vipCtrl;

	public UILabel lvLabel;

	public UILabel powerLabel;

	public UILabel clubLabel;

	public GameObject winPic;

	public GameObject losePic;

	public List<ArenaHeroItemCtrl> arenaUpHeroItemList;

	public BeastIconCtrl beastIcon;

	public GameObject beastLockMark;

	public GameObject hidePartWhenDefault;

	/// <summary>
	/// uid 0 means there is no result and both badges are hidden; otherwise the player wins when
	/// uid equals roleKey, and losePic always shows the opposite of winPic.
	/// </summary>
	public void SetContent(ContestRoleInfo roleInfo, long uid = 0L)
	{
		if (uid == 0)
		{
			SetRoleInfo(roleInfo);
			winPic.SetActive(value: false);
			losePic.SetActive(value: false);
		}
		else
		{
			SetRoleInfo(roleInfo);
			if (uid == roleInfo.roleKey)
			{
				winPic.SetActive(value: true);
			}
			else
			{
				winPic.SetActive(value: false);
			}
			losePic.SetActive(!winPic.activeSelf);
		}
	}

	private void SetRoleInfo(ContestRoleInfo roleInfo)
	{
		if (roleInfo == null)
		{
			hidePartWhenDefault.SetActive(value: false);
			// Only the portrait and the hidden section change, so the labels keep whatever they
			// showed before.
			roleIcon.SetImage(9020000);
			return;
		}
		hidePartWhenDefault.SetActive(value: true);
		roleIcon.SetImage(roleInfo.image);
		nameLabel.text = roleInfo.roleName;
		if (vipCtrl != null)
		{
			vipCtrl.SetVIP(roleInfo.roleVip);
		}
		lvLabel.text = "LV." + roleInfo.roleLevel;
		// The shown power is the sum of the heroes' fightPower; heroes with 1200 and 800 show
		// 2000. An empty hero list shows 0.
		long totalPower = 0L;
		for (int i = 0; i < roleInfo.heroInfoList.Count; i++)
		{
			totalPower += roleInfo.heroInfoList[i].fightPower;
		}
		powerLabel.text = totalPower.ToString();
		if (clubLabel != null)
		{
			if (string.IsNullOrEmpty(roleInfo.clubName))
			{
				clubLabel.text = StormLocalization.Get("role_no_club");
			}
			else
			{
				clubLabel.text = roleInfo.clubName;
			}
		}
		// A positive petId shows the pet icon, built from the pet and its fashion dress id;
		// otherwise the slot is shown empty with the lock mark.
		if (roleInfo.petId > 0)
		{
			beastLockMark.SetActive(value: false);
			beastIcon.SetIcon(PetDataCenter.GetPetTempVO(roleInfo.petId, roleInfo.petFashionDressId));
		}
		else
		{
			beastIcon.SetEmpty();
			beastLockMark.SetActive(value: true);
		}
		SetHeroListInfo(roleInfo.heroInfoList);
	}

	private void SetHeroListInfo(List<ArenaHeroInfo> herolist)
	{
		int i = 0;
		// Shows as many heroes as there are slots. With 3 heroes and 5 slots, slots 0 to 2 are
		// filled and slots 3 and 4 are hidden. A hero with no template keeps its slot active but
		// does not refresh it.
		for (int shownCount = Mathf.Min(herolist.Count, arenaUpHeroItemList.Count); i < shownCount; i++)
		{
			arenaUpHeroItemList[i].gameObject.SetActive(true);
			HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(herolist[i].heroId);
			if (templateVO != null)
			{
				arenaUpHeroItemList[i].SetData(templateVO, herolist[i].lv, herolist[i].traitLv, herolist[i].fightPower);
			}
		}
		for (int j = i; j < arenaUpHeroItemList.Count; j++)
		{
			arenaUpHeroItemList[j].gameObject.SetActive(false);
		}
	}
}
