using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// Arena: the ranked players to challenge or worship, my rank and its daily reward, and the ways
/// to the line-up, the shop and the ranking. The list and my data come from ArenaDataCenter, which
/// refreshes the panel when the server's arena data arrives.
/// </summary>
public class ArenaPanel : UIPanelCtrlBase
{
    public static ArenaPanel instance;
    /// <summary>
    /// When set, ArenaDataCenter opens the panel as the arena data arrives.
    /// </summary>
    public static bool isOpenningPanel = false;

    public UISuperGrid playerGrid;
    public GameObject playerItemPrefab;
    public UILabel lblMyRank;
    public UILabel lblArenaName;
    public UILabel lblReward;
    public UIButton warshipBtn;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        isOpenningPanel = false;
        SetData();
        SetPlayerList();
        ShowRankUp();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void SetData()
    {
        lblMyRank.text = ArenaDataCenter.arenaRank.ToString();
        lblArenaName.text = string.Empty;
        foreach (ArenaLvTemplateVO vo in ArenaLvTemplateVODataCenter.instance.array)
        {
            if (vo.arenaLv == ArenaDataCenter.arenaLv)
            {
                lblArenaName.text = StormLocalization.Get(vo.arenaNameId);
                break;
            }
        }
        ArenaRewardTemplateVO reward = ArenaDataCenter.GetArenaAwardTemplateByRank(ArenaDataCenter.arenaRank);
        lblReward.text = reward == null ? string.Empty : StormLocalization.Get(reward.rewardExplainID);
        warshipBtn.isEnabled = !ArenaDataCenter.IsAllWarship();
    }

    public void SetPlayerList()
    {
        if (ArenaDataCenter.arenaInfoList == null)
        {
            return;
        }
        playerGrid.SetInfoList<ArenaInfo>(ArenaDataCenter.arenaInfoList, playerItemPrefab, false, false);
    }

    /// <summary>
    /// A rank won since the last look is shown once.
    /// </summary>
    public void ShowRankUp()
    {
        if (ArenaDataCenter.rankUp > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArenaRankUpPanel");
            ArenaDataCenter.rankUp = 0;
        }
    }

    /// <summary>
    /// Leaving the arena goes back to the city, as the grab field does; in the city itself only the panel closes.
    /// </summary>
    public override void CloseClick()
    {
        base.CloseClick();
        Main.StartCityScene();
    }

    /// <summary>
    /// Worships every top-ten rank not yet worshipped with one message.
    /// </summary>
    public void OnOneKeyWarshipClicked()
    {
        for (int i = 0; i < playerGrid.itemInfoCount; i++)
        {
            ArenaPlayerListItem item = playerGrid.GetItemObjectByDataIndex(i).GetComponent<ArenaPlayerListItem>();
            if (item.warshipBtn.gameObject.activeSelf && item.warshipBtn.isEnabled)
            {
                item.OnOnKeyWarship();
            }
        }
        ArenaCGMessage.CG_Arena_Worship(0, true);
    }

    public void OnRefreshBtnClicked()
    {
        long now = (long)(Time.realtimeSinceStartup * 1000);
        if (ArenaDataCenter.lastRefreshPlayerTime > 0 && now - ArenaDataCenter.lastRefreshPlayerTime < ArenaDataCenter.RefreshCDTime)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_RefreshCding"), true, "ffffff");
            return;
        }
        ArenaDataCenter.lastRefreshPlayerTime = now;
        ArenaCGMessage.CG_Show_Arena(1, true);
    }

    public void OnLineUpBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }

    public void OnShopBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaShop");
    }

    public void OnRankingBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaRankingPanel");
    }
}
