/*
 * Shows one rank-reward row: the bean's rewards go into the award grid, and the label gets the
 * localized text. In that text the rank argument is a single rank or a "min~max" range, and the
 * other two arguments are empty strings.
 */
using UnityEngine;

public class UILimitRecruitRewardRankRewardDetail : MonoBehaviour {
    public AwardGridCtrl awardGrid;
    public UILabel rankLabel;

    public void SetInfo(LimitRecruitRankRewardBean bean, string localization)
    {
        rankLabel.text = GetRewardText(bean,localization);
    }

    string GetRewardText(LimitRecruitRankRewardBean bean, string localization)
    {
        bool isSingle = false;
        awardGrid.ShowAwards(bean.rewardList);
        //排名名次区间或具体名次           
        string rankText;
        // For example, minRank 4 and maxRank 10 give "4~10", while 1 and 1 give "1".
        if (bean.minRank >= bean.maxRank)
        {
            isSingle = true;
        }
        if (isSingle)
        {
            rankText = bean.minRank.ToString();
        }
        else
        {
            //Eg：1 ~ 2名
            rankText = string.Format("{0}~{1}", bean.minRank, bean.maxRank);
        }
        //奖励信息
        return string.Format(StormLocalization.Get(localization), rankText, string.Empty,string.Empty);
    }
}
