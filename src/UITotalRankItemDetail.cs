/*
 * One tab in the collapsible ranking list. SetData reads its entry from a shared list of
 * RankTemplateVO. A null entry marks the league-tier tab, which is titled by the player's rankLv
 * and typed ERankingType.None; any other entry takes its type and localized name from its
 * template. For the tier tab only, OnTabSelected maps sub-tab indices 0 to 5 to that tier's fight
 * power, PVE stars, hero fight, equipment, ornament or PVP board and passes it to
 * UITotalRankingPanel.Instance. SetSelectedState swaps the backgrounds and labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITotalRankItemDetail : UICollapsibleListItemCtrlBase 
{
    public UILabel lightNameLabel;
    public UILabel darkNameLabel;
    public GameObject selectBg;
    public GameObject normalBg;
    public UITabCtrl tabCtrl;
    public ERankingType rankingType;

    public override void SetData(int itemIndex, object userData)
    {
        List<RankTemplateVO> total = userData as List<RankTemplateVO>;
        // userData must be a List of RankTemplateVO; with any other type the as-cast gives null
        // and the indexing throws.
        if (total[itemIndex]==null)
        {
            rankingType = ERankingType.None;
            // A rankLv outside 1 to 3 leaves the labels as they were.
            switch (RoleDataCenter.roleInfoData.roleWarBean.rankLv)
            {
                case 1:
                    lightNameLabel.text = darkNameLabel.text = StormLocalization.Get("Arena_RankTitle_L");
                    break;
                case 2:
                    lightNameLabel.text = darkNameLabel.text = StormLocalization.Get("Arena_RankTitle_M");
                    break;
                case 3:
                    lightNameLabel.text = darkNameLabel.text = StormLocalization.Get("Arena_RankTitle_H");
                    break;
				default: break;
            }
            return;
        }
        // The template's integer rankType is cast straight to ERankingType.
        rankingType = (ERankingType)total[itemIndex].rankType;
        // Both labels get the same text; SetSelectedState decides which one is visible.
        lightNameLabel.text = darkNameLabel.text = StormLocalization.Get(total[itemIndex].rankNameID);


    }

    public void SetSelectedState(bool tf)
    {
        // true shows the selected background with the light label, and false shows the normal
        // background with the dark label.
        selectBg.SetActive(tf);
        normalBg.SetActive(!tf);
        lightNameLabel.gameObject.SetActive(tf);
        darkNameLabel.gameObject.SetActive(!tf);
    }

    public void OnTabSelected(int tempSelectID)
    {
      // Only the league-tier tab has sub-boards; a template tab keeps the board it chose.
      if (rankingType != ERankingType.None) return;
      // The player's rankLv picks the tier; any other value selects nothing.
      switch (RoleDataCenter.roleInfoData.roleWarBean.rankLv)
            {
                case 1:
                    ShowLowRanking( tempSelectID);
                    break;
                case 2:
                    ShowMiddleRanking(tempSelectID);
                    break;
                case 3:
                    ShowAdvanceRanking(tempSelectID);                    break;
				default: break;
            }
    }
    private void ShowLowRanking(int tempSelectID)
    {
        // For example, with rankLv 1, sub-tab 5 selects PvpLowRanking; indices outside 0 to 5 are
        // ignored.
        switch (tempSelectID)
        { 
            case 0:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerLowRanking);
                break;
           case 1:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsLowRanking);
                break; 
            case 2:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightLowRanking);
		        break; 
            case 3:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipLowRanking);
		        break; 
            case 4:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentLowRanking);
		        break; 
            case 5:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpLowRanking);
		        break; 
            default: break;
        }
    }
    private void ShowMiddleRanking(int tempSelectID)
    {
        // Same index order as the low tier; for example, sub-tab 3 with rankLv 2 selects
        // EquipMiddleRanking.
        switch (tempSelectID)
        { 
            case 0:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerMiddleRanking);
                break;
           case 1:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsMiddleRanking);
                break; 
            case 2:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightMiddleRanking);
		        break; 
            case 3:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipMiddleRanking);
		        break; 
           case 4:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentMiddleRanking);
		        break; 
            case 5:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpMiddleRanking);
		        break; 
            default: break;
        }
    }
    private void ShowAdvanceRanking(int tempSelectID)
    {
        // Same index order again for rankLv 3; for example, sub-tab 0 selects
        // FightPowerAdvanceRanking.
        switch (tempSelectID)
        { 
            case 0:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerAdvanceRanking);
                break;
           case 1:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsAdvanceRanking);
                break; 
            case 2:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightAdvanceRanking);
		        break; 
            case 3:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipAdvanceRanking);
		        break; 
            case 4:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentAdvanceRanking);
		        break; 
            case 5:
                UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpAdvanceRanking);
		        break; 
            default: break;
        }
    }
}
