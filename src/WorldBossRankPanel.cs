/*
 * Shows the damage ranking from the last world boss fight. OpenPanel stores the given BossRole
 * list and rebuilds the grid. RefreshRankGrid wraps each entry in a BossRankData for a
 * UISuperGrid, and each WorldBossRankItemCtrl fills in the medal, rank text, nickname, formatted
 * damage and VIP level. The VIP widget is then moved to sit just after the rendered name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carrier passed through the grid item info, and read back in SetInfo as mDataBase.
/// </summary>
public class BossRankData
{
    public BossRole rankInfo;
}

public class WorldBossRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public BossRankData rankData;
    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblAward;
    public UIVIPCtrl vipCtrl;

    EmRank rank;
    /// <summary>
    /// Setting the rank shows the matching medal image for EmRank.one, two or three and hides all
    /// three for any other value. The rank label stays visible in every case.
    /// </summary>
    public EmRank Rank
    {
        get
        {
            return rank;
        }
        set
        {
            rank = value;
            switch (rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(true);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }
        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as BossRankData;

        // Leaves the item unchanged when the data is not a BossRankData or has no BossRole.
        if (rankData != null && rankData.rankInfo != null)
        {
            BossRole bossRole = rankData.rankInfo;
            // The server ranking number is cast directly to EmRank, so the medal chosen depends on
            // how ranking values match the enum members.
            Rank = (EmRank)bossRole.ranking;

            lblRank.text = string.Format(StormLocalization.Get("WorldBossRank"),bossRole.ranking.ToString());

            lblName.text = bossRole.nickname;
            // The damage value goes into the lblAward label, formatted by MUtils.FormatNumber.
            lblAward.text =MUtils.FormatNumber(bossRole.hurt);
            vipCtrl.SetVIP(bossRole.vip);

            Vector3 vipPos = lblName.transform.localPosition;
            // Places the VIP widget after the name's current width. Example: a name at x=10 that
            // is 80 wide puts the VIP widget at x=124, 3 lower.
            vipPos.x += lblName.localSize.x + 7 + 27;
            vipPos.y -= 3;
            vipCtrl.transform.localPosition = vipPos;
        }
    }
}

public class WorldBossRankPanel : MonoBehaviour
{
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;

    List<BossRankData> harmRankData;
    /// <summary>
    /// Set only by OpenPanel, so RefreshRankGrid relies on OpenPanel having run first.
    /// </summary>
    List<BossRole> rankMsgData;

    public void OpenPanel(List<BossRole> rankMsg)
    {
        gameObject.SetActive(true);
        rankMsgData = rankMsg;

        ShowPreBossRankPanel();
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    void ShowPreBossRankPanel()
    {
        RefreshRankGrid();
    }

    public void RefreshRankGrid()
    {
        gridRank.ClearObjList();
        
        if (harmRankData == null)
        {
            harmRankData = new List<BossRankData>();
        }
        // The list object is kept across refreshes and emptied, then refilled in the order of the
        // message.
        harmRankData.Clear();
        foreach (BossRole rankInfo in rankMsgData)
        {
            BossRankData rankData = new BossRankData();
            rankData.rankInfo = rankInfo;
            harmRankData.Add(rankData);
        }
        gridRank.SetInfoList<BossRankData>(harmRankData, prefabRankItem, false);
    }
}
