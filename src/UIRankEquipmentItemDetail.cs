/*
 * Fills one equipment or ornament ranking row from an EquipOrnamentsRankInfo. It shows the score,
 * the orange and purple counts under wording chosen by isOrnament, and the shared rank, level,
 * name, fight power, head and VIP fields inherited from UIRankItemDetail. It sets those fields
 * itself instead of calling base.SetInfo, because the row data is not a RankData.
 */
using UnityEngine;

public class UIRankEquipmentItemDetail : UIRankItemDetail //用于区分排名界面
{
    public UILabel totalScoreLabel;
    public UILabel orangeCountLabel;
    public UILabel purpleCountLabel;
    public bool isOrnament;

    public EquipOrnamentsRankInfo equipOrnamentRankInfo;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        equipOrnamentRankInfo = data.mDataBase as EquipOrnamentsRankInfo;
        // Any other type of row data leaves the row showing what it had before.
        if (equipOrnamentRankInfo == null)
        {
            return;
        }
        totalScoreLabel.text = equipOrnamentRankInfo.score.ToString();
        // isOrnament is set per prefab and only picks which localization keys format the two
        // counts.
        if (isOrnament)
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeOrnament"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleOrnament"), equipOrnamentRankInfo.purple);
        }
        else
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeEquipment"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleEquipment"), equipOrnamentRankInfo.purple);
        }
        SetRank(equipOrnamentRankInfo.rank);
        levellabel.text = "LV." + equipOrnamentRankInfo.lv;
        nameLabel.text = equipOrnamentRankInfo.name;
        fightLabel.text = equipOrnamentRankInfo.fightPower.ToString();
        headImage.SetImage(equipOrnamentRankInfo.image);
        vipCtrl.SetVIP(equipOrnamentRankInfo.vip);
    }
}
