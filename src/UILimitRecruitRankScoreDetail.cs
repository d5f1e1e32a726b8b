/*
 * Row of the limited-recruit ranking. The grid overload of SetInfo fills other players' entries
 * from a LimitRecruitRankBean. The other overload fills the player's own row from a
 * LimitRecruitMyRankInfoBean and the role's own name. Ranks 1 to 3 show an icon taken from
 * CommonDefine.RankingNumIcon by rank, and other ranks show the number. For the player's row, a
 * rank of -1 shows a "not in rank" text instead.
 */
using UnityEngine;

public class UILimitRecruitRankScoreDetail : UISuperGridItemCtrl
{
    public UIImageCtrl rankImage;
    public UILabel rankNumLabel;
    public UILabel rankNameLabel;
    public UILabel rankScoreLabel;
    LimitRecruitRankBean limitRacruitRankBean;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        limitRacruitRankBean = data.mDataBase as LimitRecruitRankBean;
        if (limitRacruitRankBean == null)
        {
            return;
        }
        // Ranks of 3 or less use the icon, indexed directly by the rank value.
        if (limitRacruitRankBean.rank <= 3)
        {
            rankImage.gameObject.SetActive(true);
            rankNumLabel.gameObject.SetActive(false);
            rankImage.SetImage(CommonDefine.RankingNumIcon[limitRacruitRankBean.rank]);
        }
        else
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = limitRacruitRankBean.rank.ToString();
        }
        rankNameLabel.text = limitRacruitRankBean.roleName.ToString();
        rankScoreLabel.text = limitRacruitRankBean.score.ToString();
    }

    public void SetInfo(LimitRecruitMyRankInfoBean data)
    {
        if (data == null)
        {
            return;
        }
        // Takes the first UISprite under the number label, including inactive ones. It is
        // re-enabled on every call so that hiding it for rank -1 does not persist.
        var temp = rankNumLabel.gameObject.GetComponentsInChildren<UISprite>(true);
        if(temp !=null && temp.Length>0)
        {
            temp[0].gameObject.SetActive(true);
        }
        if (data.rank <= 3 && data.rank > 0)
        {
            rankImage.gameObject.SetActive(true);
            rankNumLabel.gameObject.SetActive(false);
            rankImage.SetImage(CommonDefine.RankingNumIcon[data.rank]);
        }
        else if(data.rank == -1)
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = StormLocalization.Get("Limit_recruit_noinrank");
            if (temp != null && temp.Length > 0)
            {
                temp[0].gameObject.SetActive(false);
            }
        }
        else
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = data.rank.ToString();
        }
        // The name comes from the local role data, not from the message.
        rankNameLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        rankScoreLabel.text = data.score.ToString();
    }
}
