/*
 * Shows another player's profile: name, level, power, club, VIP, head image, divine beast and a
 * grid of heroes. It is opened either with a long role key or with a ContestRoleInfo. A role key
 * requests the player's info and allows hero and beast detail clicks; SetData, reached through the
 * static instance, later fills the panel from OtherPlayerDataCenter.othersInfo. A ContestRoleInfo
 * fills the panel at once through SetContent and disables those clicks. The instance is cleared on
 * close.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleOwnHeroPanel : UIPanelCtrlBase
{
    public static UIRoleOwnHeroPanel instance ;
    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel powerLabel;
    public UILabel clubLabel;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl headImage;
    public BeastIconCtrl beastIcon;
    public GameObject beastLockMark;
    protected override void _OnOpen(params object[] obj)
    {
        // The instance is set before the argument check, so even an open with no arguments is
        // reachable by SetData.
        UIRoleOwnHeroPanel.instance = this;
        if(obj.Length <= 0)
        {
            Debug.LogError("there is no parameters");
            return;
        }
        // The beast is shown locked and the hero grid hidden until content arrives.
        beastLockMark.SetActive(true);
        heroListGrid.gameObject.SetActive(false);
        // The comparison is on the exact runtime type, so a boxed int matches neither branch, and
        // a null first argument throws from GetType.
        if (obj[0].GetType() == typeof(long))
        {
            long roleKey = (long)obj[0];
            OtherPlayerDataCenter.RequireOtherPlayInfo(roleKey);
            canViewHeroDetail = true;
            mroleKey = roleKey;
        }
        else if (obj[0].GetType() == typeof(ContestRoleInfo))
        {
            canViewHeroDetail = false;
            ContestRoleInfo roleinfo = obj[0] as ContestRoleInfo;
            SetContent(roleinfo.roleName, roleinfo.image, roleinfo.roleVip, roleinfo.roleLevel, roleinfo.clubName, roleinfo.petId, roleinfo.heroInfoList);
        }
    }
    protected override void _OnClose()
    {
        UIRoleOwnHeroPanel.instance = null;
    }

    /// <summary>
    /// State from the role-key path: the key is used for hero detail requests, playerInfo holds the
    /// info fetched by SetData, and canViewHeroDetail gates both detail clicks.
    /// </summary>
    long mroleKey;
    ArenaInfo playerInfo;
    bool canViewHeroDetail = false;
    public void SetData()
    {
		// When the info has not arrived, SetData returns early and leaves the placeholder state
		// from _OnOpen.
		playerInfo = OtherPlayerDataCenter.othersInfo;
        if (playerInfo == null)
        {
            return;
        }
        heroListGrid.gameObject.SetActive(true);
		heroListGrid.SetInfoList<ArenaHeroInfo> (playerInfo.arenaHeroList, heroItemPerfab);
        heroListGrid.SetCallBackFunction(gameObject, "onItemClick", true);
		nameLabel.text = playerInfo.name;
		lvLabel.text = "LV." + playerInfo.lv;
		powerLabel.text = (playerInfo.fightPower).ToString();
		if (string.IsNullOrEmpty (playerInfo.clubName)) {
			clubLabel.text = StormLocalization.Get("role_no_club");
		} else {
			clubLabel.text = playerInfo.clubName;
		}
		vipCtrl.SetVIP (playerInfo.vipLevel);
		headImage.SetImage (playerInfo.image);

        // godBeast is read without a null check; a positive petId unlocks the icon.
        if (playerInfo.godBeast.petId > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(PetDataCenter.GetPetTempVO(playerInfo.godBeast.petId, playerInfo.godBeast.petId));
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
    }
    public void SetContent(string nametext,int headIconID,int vipLv,int lv,string clubName,int beastID,List<ArenaHeroInfo> herolist)
    {
        nameLabel.text = nametext;
        vipCtrl.SetVIP(vipLv);
        lvLabel.text = "LV." + lv.ToString();
        // Contest data has no total, so power is summed over the heroes; for example, heroes with
        // 1200 and 800 show 2000.
        long power=0;
        for (int i = 0; i < herolist.Count; i++)
        {
            power += herolist[i].fightPower;
        }
        powerLabel.text = power.ToString();
        if (string.IsNullOrEmpty(clubName))
        {
            clubLabel.text = StormLocalization.Get("role_no_club");
        }
        else
        {
            clubLabel.text = clubName;
        }
        heroListGrid.gameObject.SetActive(true);
        heroListGrid.SetInfoList<ArenaHeroInfo>(herolist, heroItemPerfab);
        heroListGrid.SetCallBackFunction(gameObject, "onItemClick", true);
        headImage.SetImage(headIconID);
        if (beastID>0)
        {
            beastLockMark.SetActive(false);
            // The beast id is passed as both arguments, exactly as SetData does with petId.
            beastIcon.SetIcon(PetDataCenter.GetPetTempVO(beastID, beastID));
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
    }

    void onItemClick(ArenaHeroItemCtrl data) {
        if (data == null)
        {
            return;
        }
        // Hero detail is requested only in the role-key path, using the stored role key and the
        // clicked hero's key.
        if (canViewHeroDetail)
        {
            ArenaCGMessage.CG_Select_RoleHero(mroleKey, data.mHeroKey);
        }
    }

    public void OnBeastClick() {
        // playerInfo is set only by SetData, so the beast detail opens only after role-key info
        // has arrived; otherwise a locked-beast tip is shown.
        if (playerInfo == null)
            return;

        if (!canViewHeroDetail)
            return;

        if (playerInfo.godBeast.petId > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RoleGodBeastDetailPanel", playerInfo.godBeast);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true);
        }
    }
    void OnClick() {
        CloseClick();
    }
}
