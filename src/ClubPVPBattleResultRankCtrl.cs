/*
 * Fills one row of the club PVP result ranking: the rank number, the player name, and the
 * remaining HP inserted into the localized text found under club_pvpresult_remainHp.
 */
using UnityEngine;

public class ClubPVPBattleResultRankCtrl : MonoBehaviour
{
    private const string CLUB_PVPRESULT_REMAINHP = "club_pvpresult_remainHp";
    public UILabel rankNumLabel;
    public UILabel playerNameLabel;
    public UILabel remainHpLabel;//剩余气血

    public void SetInfo(int num,string playername,int remainHp)
    {
        rankNumLabel.text = num.ToString();
        playerNameLabel.text = playername.ToString();
        remainHpLabel.text = string.Format(StormLocalization.Get(CLUB_PVPRESULT_REMAINHP), remainHp);
    }
}
