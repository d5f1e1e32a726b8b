/*
 * Fills one row of a boss damage ranking from a BossHurtRank record: level, name, fight power,
 * head image, VIP, damage and a count taken from the ranking template for that rank. SetRank then
 * shows the top three ranks as images and every other rank as plain text.
 */
using UnityEngine;
using FengBao_StaticData;

public class TotalRankingItemClubWorldBossUI : UISuperGridItemCtrl
{
    /// <summary>
    /// 名次
    /// </summary>
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel levellabel;
    /// <summary>
    /// 玩家名
    /// </summary>
    public UILabel nameLabel;
    /// <summary>
    /// 战力
    /// </summary>
    public UILabel fightLabel;
    /// <summary>
    /// 头像
    /// </summary>
    public UIImageCtrl headImage;
	//VIP
	public UIVIPCtrl vipCtrl;

    public UILabel startNum;

    public UILabel lblDamage;
    public BossHurtRank bossData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        if (data != null && data.mDataBase != null)
        {
            bossData = data.mDataBase as BossHurtRank;
            levellabel.text = "LV." + bossData.lv;
            nameLabel.text = bossData.nickname;
            fightLabel.text = bossData.fightPower.ToString();
            headImage.SetImage(bossData.image);
            vipCtrl.SetVIP(bossData.vip);
            lblDamage.text = bossData.hurt.ToString();
            // The template is looked up by ranking, not by player level; when none is found the
            // count shows "0".
            ArmyBossRankingTemplateVO armyBossRankingTemplateVO = ClubBossDataCenter.instance.GetArmyBossRankingDataByLv(bossData.ranking);
            if (armyBossRankingTemplateVO != null)
            {
                startNum.text = armyBossRankingTemplateVO.itemNum2.ToString();
            }
            else
            {
                startNum.text = "0";
            }

                SetRank(bossData.ranking);
        }
    }
    public void SetRank(int rank)
    {
        // Ranks of 3 or less index CommonDefine.RankingNum and RankingNumIcon directly by their
        // rank value, so rank 1 reads element 1.
        if (rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }
}
