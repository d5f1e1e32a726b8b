/*
 * Fills one row of an arena ranking grid from the ArenaInfo carried in the grid item data and
 * handles that row's buttons. SetInfo has to run before any click handler, because every handler
 * reads the playerInfo it stores. The row's rank picks the background, the rank icon, and whether
 * the second label shows a worship count or the rank. Comparing the row's rank with the local
 * player's rank decides whether worship or challenge buttons appear. Worshipping updates the
 * shared worship list, the count and the buttons locally, then optionally notifies the server.
 */
using UnityEngine;


public class ArenaPlayerListItem : UISuperGridItemCtrl
{
	public UISprite itemBg;
	public UISprite rankIcon;
	public UILabel labelTopRank;
	public UILabel labelRankOrWarship;
	public UILabel labelRankOrWarshipTitle;
	public UILabel labelLv;
	public UILabel labelPlayerName;
	public UILabel labelPower;
	public UIVIPCtrl vipCtrl;
	public GameObject challengeBtn;
	public GameObject challengeBigBtn;
	public GameObject challenge5TimesBtn;
	public UIButton3 warshipBtn;
	public GameObject selfMarkGo;
	public HeroPortraitCtrl heroIcon;

	private static string[] rankIconNames = new string[]
	{
		"paihang_NO1_head",
		"paihang_NO2_head",
		"paihang_NO3_head"
	};

	public ArenaInfo playerInfo;

	private const string itemBgName1 = "bg_group_01";
	private const string itemBgName2 = "bg_group_02";
	private const string itemBgName3 = "bg_group_03";

	public override void SetInfo(UISuperGridItemInfo data)
	{
		playerInfo = (ArenaInfo)data.mDataBase;
		labelLv.text = "Lv." + playerInfo.lv;
		labelPlayerName.text = MUtils.TruncateString(playerInfo.name, 10, "...");
		labelPower.text = playerInfo.fightPower.ToString();
		heroIcon.heroIcon.SetImage(playerInfo.image);

		// Background tiers are ranks below 4, ranks 4 to 11, and ranks from 12 upward. For
		// example, rank 11 gets the second background.
		if (playerInfo.rank < 4)
		{
			itemBg.spriteName = itemBgName1;
		}
		else if (playerInfo.rank < 12)
		{
			itemBg.spriteName = itemBgName2;
		}
		else
		{
			itemBg.spriteName = itemBgName3;
		}

		if (playerInfo.rank < 4)
		{
			// Ranks 1 to 3 map to indexes 0 to 2, so this branch relies on rank being at least 1.
			rankIcon.spriteName = rankIconNames[playerInfo.rank - 1];
			labelRankOrWarship.text = playerInfo.worshipNum.ToString();

			labelTopRank.gameObject.SetActive(false);

			labelRankOrWarshipTitle.text = StormLocalization.Get("Arena_lable_worship");
		}
		else
		{
			rankIcon.spriteName = string.Empty;
			labelTopRank.gameObject.SetActive(true);
			labelTopRank.text = playerInfo.rank.ToString();

			// Ranks 4 to 10 keep the number in labelTopRank and show the worship count. Above rank
			// 10, that label is hidden again and the rank moves into the second label instead.
			if (playerInfo.rank > 10)
			{
				labelTopRank.gameObject.SetActive(false);
				labelRankOrWarship.text = playerInfo.rank.ToString();
				labelRankOrWarshipTitle.text = StormLocalization.Get("Arena_lable_Ranking");
			}
			else
			{
				labelRankOrWarship.text = playerInfo.worshipNum.ToString();
				labelRankOrWarshipTitle.text = StormLocalization.Get("Arena_lable_worship");
			}
		}

		if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == playerInfo.roleKey) // is self
		{
			challengeBtn.SetActive(false);
			challengeBigBtn.SetActive(false);
			challenge5TimesBtn.SetActive(false);
			warshipBtn.gameObject.SetActive(false);
			selfMarkGo.SetActive(true);
		}
		else
		{
			int myRank = ArenaDataCenter.GetMyRank();
			// Worship is offered only on top-ten rows, and only when the local player's own rank
			// is above 20. For example, myRank 25 viewing rank 3 sees it, but myRank 15 does not.
			// Enablement is set separately, so an already-worshipped row shows a disabled button.
			warshipBtn.gameObject.SetActive(playerInfo.rank <= 10 && myRank > 20);
			warshipBtn.isEnabled = !ArenaDataCenter.HasWarshiped(playerInfo.rank);

			// The worship button and the challenge buttons are never shown together.
			if (warshipBtn.gameObject.activeSelf)
			{
				challengeBigBtn.SetActive(false);
				challengeBtn.SetActive(false);
				challenge5TimesBtn.SetActive(false);
			}
			else
			{
				// A lower number is a better rank. The big button shows for rows ranked better
				// than the player, and the other two show for rows ranked worse. Equal ranks show
				// none.
				challengeBigBtn.SetActive(playerInfo.rank < myRank);
				challengeBtn.SetActive(playerInfo.rank > myRank);
				challenge5TimesBtn.SetActive(playerInfo.rank > myRank);
			}

			selfMarkGo.SetActive(false);
		}
	}

	public void OnChallengeBtnClicked()
	{
		ArenaDataCenter.Challenge(playerInfo.roleKey);

		PvpDataCenter.enemyPower = playerInfo.fightPower;
		PvpDataCenter.enemyRank = playerInfo.rank;
		PvpDataCenter.pvpType = EmPVPType.Arena;
		ArenaDataCenter.pvpEnemyImage = playerInfo.image;
	}

	public void OnChallenge5TimesBtnClicked()
	{
		// This repeats the visibility rule for challenge5TimesBtn, blocking the call unless the
		// target's rank number is greater than the player's.
		if (ArenaDataCenter.GetMyRank() >= playerInfo.rank)
		{
			Debug.LogError("your rank is not higher than the choose one");
			return;
		}

		ArenaDataCenter.ChallengeFiveTimes(playerInfo.roleKey);
	}

	public void OnViewBtnClicked()
	{
		OtherPlayerDataCenter.RequireOtherPlayInfo(playerInfo.roleKey);
	}

	public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
	{
		if (ctrl.userData == null)
		{
			return;
		}

		// The first userData element is unboxed to long, so the cast throws if it holds any other
		// type.
		ArenaCGMessage.CG_Select_RoleHero(playerInfo.roleKey, (long)ctrl.userData[0], true);
	}

	public void OnBeastIconClicked()
	{
		if (playerInfo == null)
		{
			return;
		}

		if (playerInfo.godBeast.petId > 0)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/RoleGodBeastDetailPanel", new object[] { playerInfo.godBeast });
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true, "ffffff");
		}
	}

	public void OnWarshipBtnClicked()
	{
		DoWarship(true);
	}

	public void OnOnKeyWarship()
	{
		DoWarship(false);
	}

	/// <summary>
	/// With sendMsgToSvr false, only the local state and UI change and no worship message is sent
	/// from here.
	/// </summary>
	void DoWarship(bool sendMsgToSvr)
	{
		if (playerInfo.rank > 10)
		{
			return;
		}

		if (ArenaDataCenter.HasWarshiped(playerInfo.rank))
		{
			return;
		}

		// The rank is recorded before the panel button is refreshed, so IsAllWarship counts this
		// row. The HasWarshiped check above stops double increments.
		ArenaDataCenter.warshipList.Add(playerInfo.rank);
		playerInfo.worshipNum++;
		labelRankOrWarship.text = playerInfo.worshipNum.ToString();
		warshipBtn.isEnabled = false;
		ArenaPanel.instance.warshipBtn.isEnabled = !ArenaDataCenter.IsAllWarship();

		if (sendMsgToSvr)
		{
			ArenaCGMessage.CG_Arena_Worship(playerInfo.rank, true);
		}
	}
}
