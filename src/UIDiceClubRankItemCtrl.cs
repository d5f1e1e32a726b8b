/*
 * Grid row for the club dice ranking. SetInfo reads a ClubDiceRankBean, sets Rank from its number,
 * and fills the rank text, club name, level and image count. The Rank setter shows one medal image
 * for ranks one to three and none for any other rank.
 */
using UnityEngine;

public class UIDiceClubRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRankBean rankData;

    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblLev;
    public UILabel lblImgCount;

    EmRank rank;
    public EmRank Rank
    {
        get { return rank; }
        set
        {
            rank = value;
            // The rank number is cast straight to EmRank, so the medals depend on EmRank's numeric
            // values. Unmatched values show no medal, and lblRank stays visible in every case.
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
        // Data that is not a ClubDiceRankBean yields null and leaves the row unchanged.
        rankData = data.mDataBase as ClubDiceRankBean;
        if (rankData != null)
        {
            if (rankData != null)
            {
                Rank = (EmRank)rankData.rank;
                // The rank number is formatted through the localized WorldBossRank pattern.
                lblRank.text = string.Format(StormLocalization.Get("WorldBossRank"), rankData.rank.ToString());
                lblName.text = rankData.clubName;
                lblLev.text = "Lv." + rankData.clubLevel.ToString();
                lblImgCount.text = rankData.clubImageCount.ToString();
            }
        }
    }
}
