/*
 * Shows a leaderboard panel. It has a collapsible list of ranking categories, a shared grid of
 * entries and a "self" summary row. Opening records the requested ranking type, passes a callback
 * for each of seven data types to DynamicDataCenter.RequestData, and builds the tab list; closing
 * removes those same seven callbacks. A tab click goes through OnRankTabClick to OnTabSelected,
 * which changes showingRankType and sends the matching server request. Each data callback then
 * checks showingRankType and rebuilds the grid or self row only when the data belongs to the type
 * being shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITotalRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankGrid;

    public GameObject rankPvpPerfab;
    public GameObject rankPowerPerfab;
    public GameObject rankFubenPerfab;
    public GameObject rankHeroPerfab;
    public GameObject rankEquipmentPerfab;
    public GameObject rankOrnamentPerfab;
    public GameObject rankClubPerfab;
    public GameObject rankTowerPrefab;
    public GameObject rankArmyPrefab;

    public UILabel selftValueTitleLabel;

    public UILabel selfRankTitleLabel;

    public UILabel selfValueLabel;

    public UILabel selftRankLabel;

    public GameObject starImage;

    public UICollapsibleListCtrl listCtrl;

    public UIPanel rankPanel;

    /// <summary>
    /// The tab item currently highlighted. It stays null until InitTabList picks item 0, and
    /// OnRankTabClick ignores clicks while it is null.
    /// </summary>
    UITotalRankItemDetail curSelectedTab;

    /// <summary>
    /// The ranking type whose data is on screen. Every data callback compares against it, so it
    /// must be updated before the matching request is sent.
    /// </summary>
    ERankingType showingRankType;

    static public UITotalRankingPanel Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Set on every open and not cleared on close.
    /// </summary>
    static UITotalRankingPanel instance;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        base._OnOpen(obj);
        // With no arguments the panel starts at None. Otherwise the first argument must unbox to
        // int before it is cast to ERankingType.
        if (obj.Length == 0)
        {
            showingRankType = ERankingType.None;
        }
        else
        {
            showingRankType = (ERankingType)(int)obj[0];
        }

        RankingDataCenter.OnPanelOpened();

        // These seven callbacks must stay matched one-for-one with the RemoveCallBack calls in
        // _OnClose.
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCommonRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_HERO, OnHeroRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_RANKING, OnArmyBossRankDataReceived, true);

        InitTabList();
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCommonRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_HERO, OnHeroRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_RANKING, OnArmyBossRankDataReceived);
    }

    /// <summary>
    /// Builds the category list: a null first entry, then every template whose rankTAG is not 1.
    /// Template rankID 7 is added only when function 29 is open. For example, templates with
    /// rankTAG 0, 1, 0 give three items: null plus two. Item 0 is then selected and its first
    /// sub-tab chosen.
    /// </summary>
    void InitTabList()
    {
        InitPanelOffSet();

        curSelectedTab = null;

        List<RankTemplateVO> list = new List<RankTemplateVO>();
        // Index 0 receives null data; this is the item selected at the end of this method.
        list.Add(null);
        foreach (RankTemplateVO rankTemplateVO in RankTemplateVODataCenter.instance.array)
        {
            if (rankTemplateVO.rankTAG != 1)
            {
                if (rankTemplateVO.rankID == 7)
                {
                    if (RoleDataCenter.IsFunctionOpened(29))
                    {
                        list.Add(rankTemplateVO);
                    }
                }
                else
                    list.Add(rankTemplateVO);
            }
            
        }

        listCtrl.Set(list.Count, list, -1, false, false);
        listCtrl.SetCallBackFunction(gameObject, "OnRankTabClick");

        // 先要释放掉
        ReleaseTabList();

        // curSelectedTab is assigned before ClickTitleBar, so OnRankTabClick's null check passes
        // if a click callback comes from it.
        curSelectedTab = (UITotalRankItemDetail)listCtrl.itemList[0];
        curSelectedTab.SetSelectedState(true);
        curSelectedTab.ClickTitleBar();
        curSelectedTab.tabCtrl.SelectTab(0);
    }

    /// <summary>
    /// Resets the scroll view to its origin. It is also passed to HideClick so that collapsing a
    /// tab resets the scroll.
    /// </summary>
    void InitPanelOffSet()
    {
        rankPanel.clipOffset = Vector2.zero;
        rankPanel.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Deselects and collapses every item, leaving InitTabList to re-select item 0 afterwards.
    /// </summary>
    void ReleaseTabList()
    {
        for (int i = 0; i < listCtrl.itemList.Count; i++)
        {
            UITotalRankItemDetail item = listCtrl.itemList[i].GetComponent<UITotalRankItemDetail>();
            item.SetSelectedState(false);
            listCtrl.Collapsible(item.myIndex, true, null);
        }
    }

    /// <summary>
    /// When a different item is clicked, the old one is deselected and collapsed if open. The
    /// clicked item is always selected and its first sub-tab chosen. Re-clicking the same type
    /// sends no request, because OnTabSelected returns early.
    /// </summary>
    void OnRankTabClick(UITotalRankItemDetail detail)
    {
        if (null != curSelectedTab)
        {
            if (curSelectedTab.myIndex != detail.myIndex)
            {
                curSelectedTab.SetSelectedState(false);
                if (!curSelectedTab.isCollapsed)
                {
                    curSelectedTab.HideClick(InitPanelOffSet);
                }
            }
            detail.SetSelectedState(true);

            OnTabSelected(detail.rankingType);

            curSelectedTab = detail;
            curSelectedTab.tabCtrl.SelectTab(0);
        }
    }

    void OnCommonSelfRankDataRecevied(params System.Object[] paras)
    {
        GC_Self_Rank_Msg selfRankMsg = null;

        // ClubRanking, ArmyBossRanking and any type not listed leave selfRankMsg null and return
        // early. The club and army-boss self rows are filled by their own callbacks instead.
        switch (showingRankType)
        {
            case ERankingType.ClubRanking:
                break;
            case ERankingType.PvpLowRanking:
            case ERankingType.PvpMiddleRanking:
            case ERankingType.PvpAdvanceRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("RankingSelfPvp");
                break;
            case ERankingType.FightPowerLowRanking:
            case ERankingType.FightPowerMiddleRanking:
            case ERankingType.FightPowerAdvanceRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("RankingSelfPower");
                break;
            case ERankingType.PveStarsLowRanking:
            case ERankingType.PveStarsMiddleRanking:
            case ERankingType.PveStarsAdvanceRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("RankingCurStar");
                break;
            case ERankingType.HeroFightLowRanking:
            case ERankingType.HeroFightMiddleRanking:
            case ERankingType.HeroFightAdvanceRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyStrongestHeroPower");
                break;
            case ERankingType.EquipLowRanking:
            case ERankingType.EquipMiddleRanking:
            case ERankingType.EquipAdvanceRanking:
            case ERankingType.OrnamentLowRanking:
            case ERankingType.OrnamentMiddleRanking:
            case ERankingType.OrnamentAdvanceRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
            case ERankingType.TowerStarRanking:
                selfRankMsg = RankingDataCenter.rankingSelfData;
                selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyStars");
                break;
            default:
                break;
        }

        if (null == selfRankMsg)
        {
            return;
        }

        selfValueLabel.text = selfRankMsg.rankValue.ToString();

        // A rank of 0 or below is shown as the localized "no rank" text.
        if (selfRankMsg.rank > 0)
        {
            selftRankLabel.text = selfRankMsg.rank.ToString();
        }
        else
        {
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }

        // The rank and its title are visible only when ArenaDataCenter.arenaLv equals the numeric
        // value of showingRankType.
        selftRankLabel.gameObject.SetActive(ArenaDataCenter.arenaLv == (int)showingRankType);
        selfRankTitleLabel.gameObject.SetActive(ArenaDataCenter.arenaLv == (int)showingRankType);

        // PVP types hide the value title, the value and the star.
        if (showingRankType == ERankingType.PvpLowRanking
        || showingRankType == ERankingType.PvpMiddleRanking
        || showingRankType == ERankingType.PvpAdvanceRanking)
        {
            selftValueTitleLabel.gameObject.SetActive(false);
            selfValueLabel.gameObject.SetActive(false);
            starImage.gameObject.SetActive(false);
        }
        else
        {
            selftValueTitleLabel.gameObject.SetActive(true);
            selfValueLabel.gameObject.SetActive(true);
            starImage.gameObject.SetActive(true);
        }

        // starImage is toggled again here, so this block decides its final state. Non-tower types
        // place the value right after the title's width. Tower places the star 19 units past the
        // title and the value 19 units further. For example, a title at x 100 with width 80 puts
        // the star at 199 and the value at 218.
        if (showingRankType != ERankingType.TowerStarRanking)
        {
            starImage.SetActive(false);
            Vector3 pos = selftValueTitleLabel.transform.localPosition;
            pos.x += selftValueTitleLabel.localSize.x;
            selfValueLabel.transform.localPosition = pos;
        }
        else
        {
            starImage.SetActive(true);
            Vector3 pos = selftValueTitleLabel.transform.localPosition;
            pos.x = pos.x + selftValueTitleLabel.localSize.x + 19;
            starImage.transform.localPosition = pos;
            pos.x = pos.x + 19;
            selfValueLabel.transform.localPosition = pos;
        }
    }


    /// <summary>
    /// Only PVP, PVE-star, fight-power, hero and tower types are drawn from the common list. Hero
    /// types here use the hero prefab and the hero click handler.
    /// </summary>
    void OnCommonRankListReceived(params System.Object[] paras)
    {
        switch (showingRankType)
        {
            case ERankingType.ClubRanking:
                break;
            case ERankingType.PvpLowRanking:
            case ERankingType.PvpMiddleRanking:
            case ERankingType.PvpAdvanceRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankPvpPerfab, "OnCommonRankItemClick");
                break;
            case ERankingType.PveStarsLowRanking:
            case ERankingType.PveStarsMiddleRanking:
            case ERankingType.PveStarsAdvanceRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankFubenPerfab, "OnCommonRankItemClick");
                break;
            case ERankingType.FightPowerLowRanking:
            case ERankingType.FightPowerMiddleRanking:
            case ERankingType.FightPowerAdvanceRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankPowerPerfab, "OnCommonRankItemClick");
                break;
            case ERankingType.HeroFightLowRanking:
            case ERankingType.HeroFightMiddleRanking:
            case ERankingType.HeroFightAdvanceRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankHeroPerfab, "OnRankHerotemClick");
                break;
            case ERankingType.TowerStarRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankTowerPrefab, "OnCommonRankItemClick");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Wraps each entry in a RankData. A null message returns null, which RefreshGrid treats like
    /// an empty list and leaves the grid cleared.
    /// </summary>
    public List<RankData> CreateRankList(GC_Show_Rank_Msg msg)
    {
        if (null == msg)
        {
            return null;
        }
        List<RankData> list = new List<RankData>(msg.rankInfoList.Count);
        foreach (var rankInfo in msg.rankInfoList)
        {
            RankData rankData = new RankData();
            rankData.rankInfo = rankInfo;
            list.Add(rankData);
        }
        return list;
    }

    public void OnHeroRankListReceived(params System.Object[] paras)
    {
        if (showingRankType != ERankingType.HeroFightLowRanking
            && showingRankType != ERankingType.HeroFightMiddleRanking
            && showingRankType != ERankingType.HeroFightAdvanceRanking)
        {
            return;
        }

        GC_HeroShow_Rank_Msg heroRankMsg = RankingDataCenter.heroRankingList;
        if (null == heroRankMsg)
        {
            return;
        }

        // Like the common and club lists, the hero, equipment and ornament handlers check
        // showingRankType.
        rankGrid.ClearObjList();
        rankGrid.SetInfoList<HeroRankInfo>(heroRankMsg.rankInfoList, rankHeroPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnRankHerotemClick");
    }

    public void OnEquipmentRankListReceived(params System.Object[] paras)
    {
        if (showingRankType != ERankingType.EquipLowRanking
            && showingRankType != ERankingType.EquipMiddleRanking
            && showingRankType != ERankingType.EquipAdvanceRanking)
        {
            return;
        }

        // Equipment and ornament share RankingDataCenter.equipOrnamentsRankingList and differ only
        // in prefab, so showingRankType alone decides which one draws it.
        GC_EquipOrnamentsShow_Rank_Msg equipmentRankMsg = RankingDataCenter.equipOrnamentsRankingList;
        if (null == equipmentRankMsg)
        {
            return;
        }

        rankGrid.ClearObjList();
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(equipmentRankMsg.rankInfoList, rankEquipmentPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnEquipOrnamentItemClick");
    }

    public void OnOrnamentRankListReceived(params System.Object[] paras)
    {
        if (showingRankType != ERankingType.OrnamentLowRanking
            && showingRankType != ERankingType.OrnamentMiddleRanking
            && showingRankType != ERankingType.OrnamentAdvanceRanking)
        {
            return;
        }

        GC_EquipOrnamentsShow_Rank_Msg ornamentRankMsg = RankingDataCenter.equipOrnamentsRankingList;
        if (null == ornamentRankMsg)
        {
            return;
        }

        rankGrid.ClearObjList();
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(ornamentRankMsg.rankInfoList, rankOrnamentPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnEquipOrnamentItemClick");
    }


    public void OnClubRankDataReceived(params System.Object[] paras)
    {
        if (showingRankType != ERankingType.ClubRanking)
        {
            return;
        }

        GC_Show_Club_Rank_Msg rankingData = RankingDataCenter.clubRankingData;

        if (null == rankingData)
        {
            return;
        }

        // Sorts the stored list in place by ascending rank, so RankingDataCenter.clubRankingData
        // itself is reordered.
        rankingData.clubRankList.Sort(ClubRankSortFunc);

        RefreshClubGrid(rankingData.clubRankList);
        starImage.gameObject.SetActive(false);
        selfValueLabel.gameObject.SetActive(true);
        selftValueTitleLabel.gameObject.SetActive(true);
        selftRankLabel.gameObject.SetActive(true);
        selfRankTitleLabel.gameObject.SetActive(true);
        // A clubId of 0 means the player has no club, so the row shows "no club" and "no rank".
        // myClubRank of 0 or below also shows "no rank".
        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
        {
            selfValueLabel.text = StormLocalization.Get("RankingNoClub");
            selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }
        else
        {
            selfValueLabel.text = rankingData.myClubName;
            selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
            if (rankingData.myClubRank > 0)
            {
                selftRankLabel.text = rankingData.myClubRank.ToString();
            }
            else
            {
                selftRankLabel.text = StormLocalization.Get("RankingNoRank");
            }
        }
    }

    public void OnArmyBossRankDataReceived(params System.Object[] paras)
    {
        if (showingRankType != ERankingType.ArmyBossRanking)
        {
            return;
        }

        GC_Show_Club_Boss_Rank_Msg rankingData = RankingDataCenter.armyBossRankData;

        if (null == rankingData)
        {
            return;
        }

        // Unlike the club list, this list is drawn in received order without sorting.
        RefreshArmyBossGrid(rankingData.clubBossRankList);
        starImage.gameObject.SetActive(false);
        selfValueLabel.gameObject.SetActive(true);
        selftValueTitleLabel.gameObject.SetActive(true);
        selftRankLabel.gameObject.SetActive(true);
        selfRankTitleLabel.gameObject.SetActive(true);
        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
        {
            selfValueLabel.text = StormLocalization.Get("RankingNoClub");
            selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }
        else
        {
            selfValueLabel.text = rankingData.myClubName;
            selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
            if (rankingData.myClubRank > 0)
            {
                selftRankLabel.text = rankingData.myClubRank.ToString();
            }
            else
            {
                selftRankLabel.text = StormLocalization.Get("RankingNoRank");
            }
        }
    }

    /// <summary>
    /// Ascending comparer: rank 1 sorts before rank 2.
    /// </summary>
    public static int ClubRankSortFunc(ClubRankInfoBean clubRankA, ClubRankInfoBean clubRankB)
    {
        return clubRankA.rank.CompareTo(clubRankB.rank);
    }

    /// <summary>
    /// Ignores a repeat of the current type and None. Army boss uses the club-boss rank request,
    /// while other non-club types use CG_Show_Rank. Every non-club type also requests the self
    /// rank. Club sends only the club-rank request, and its self row comes from that reply.
    /// </summary>
    public void OnTabSelected(ERankingType newRankType)
    {
        if (showingRankType == newRankType)
        {
            return;
        }

        if (newRankType == ERankingType.None)
        {
            return;
        }

        showingRankType = newRankType;

        if (showingRankType != ERankingType.ClubRanking)
        {
            if (showingRankType == ERankingType.ArmyBossRanking)
            {
                ClubbossCGMessage.CG_Show_Club_Boss_Rank(true);
            }
            else
            {
                RankCGMessage.CG_Show_Rank((int)showingRankType, true);
            }
            RankCGMessage.CG_Self_Rank((int)showingRankType, true);
        }
        else
        {
            ClubCGMessage.CG_Show_Club_Rank(true);
        }
    }

    void RefreshArmyBossGrid(List<ClubBossRankInfoBean> list)
    {
        // The grid is cleared first, so a null or empty list leaves it empty rather than showing
        // the previous ranking.
        rankGrid.ClearObjList();

        if (null == list || list.Count == 0)
        {
            return;
        }
        rankGrid.SetInfoList<ClubBossRankInfoBean>(list, rankArmyPrefab, false, false);
        rankGrid.SetCallBackFunction(gameObject, "OnRankArmyBossItemClick");
    }

    void RefreshClubGrid(List<ClubRankInfoBean> list)
    {
        rankGrid.ClearObjList();

        if (null == list || list.Count == 0)
        {
            return;
        }
        rankGrid.SetInfoList<ClubRankInfoBean>(list, rankClubPerfab, false, false);
        rankGrid.SetCallBackFunction(gameObject, "OnRankClubItemClick");
    }

    /// <summary>
    /// The click handler is given as a method-name string on this gameObject, so each string must
    /// match one of the public click methods below.
    /// </summary>
    void RefreshGrid(List<RankData> list, GameObject perfab, string func)
    {
        rankGrid.ClearObjList();

        if (null == list || list.Count == 0)
        {
            return;
        }
        rankGrid.SetInfoList<RankData>(list, perfab, false, false);
        rankGrid.SetCallBackFunction(gameObject, func);
    }

    public void OnCommonRankItemClick(UIRankItemDetail rankItemDetail)
    {
        // Player-based entries open the other player's info by roleKey. Club and army-boss entries
        // instead request club info by id.
        OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.rankData.rankInfo.roleKey);
    }

    public void OnRankHerotemClick(UIRankHeroItemDetail rankItemDetail)
    {
        OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.heroRankInfo.roleKey);
    }

    public void OnRankClubItemClick(UIRankClubItemDetail rankCLubItemDetail)
    {
        ClubCGMessage.CG_Show_Club_Info(rankCLubItemDetail.clubRankInfo.id);
    }

    public void OnEquipOrnamentItemClick(UIRankEquipmentItemDetail rankItemDetail)
    {
        OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.equipOrnamentRankInfo.roleKey);
    }

    public void OnRankArmyBossItemClick(UIRankArmyBossItemDetail rankItemDetail)
    {
        ClubCGMessage.CG_Show_Club_Info(rankItemDetail.bossRankInfo.id);
    }
}
