// ReSharper disable once CheckNamespace

using System.Collections.Generic;

using UnityEngine;
using System;

public class CompetitionMyYesterDayCtrl : UISuperGridItemCtrl
{
    public CompetitionFightCouple fightCoupleCtrl;

    public UILabel fightRoundLabel;


    public override void SetInfo(UISuperGridItemInfo data)
    {
    }


}

public class CompetitionMyYesterdayPage : MonoBehaviour
{

    public UISuperGrid grid;
    public GameObject yesterDayCtrlPrefab;
    public UILabel battleState;
    public UILabel score;
    public UILabel runkNum;

    public void OnOpen()
    {
       // SetData runs when history data arrives.
       DynamicDataCenter.RequestData(EmDataType.Competition_MyHistory, SetData, true);
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MyHistory, SetData);
        // The callback is removed first, so SetData no longer runs once the cached history is
        // cleared.
        CompetitionDataCenter.myhistroyEliminateInfo = null;
    }
    
    public void SetData(params object[] objs)
    {
        // Same rounds/wins summary as the my-fight page: wins plus losses, then wins.
        battleState.text = string.Format(StormLocalization.Get("Competition_XRoundYwin"),
            CompetitionDataCenter.myhistroyEliminateInfo.wincount + CompetitionDataCenter.myhistroyEliminateInfo.failcount,
            CompetitionDataCenter.myhistroyEliminateInfo.wincount);

        // Copies into a new list before reversing, so the data center's list keeps its order while
        // the grid gets the last entry first.
        List<ContestBattleInfo> histroyEliminateInfoListReverseTemp = new List<ContestBattleInfo>();
        foreach (ContestBattleInfo battleInfo in CompetitionDataCenter.myhistroyEliminateInfo.histroyEliminateInfoList)
        {
            histroyEliminateInfoListReverseTemp.Add(battleInfo);
        }

        histroyEliminateInfoListReverseTemp.Reverse();
 
        grid.SetInfoList<ContestBattleInfo>(histroyEliminateInfoListReverseTemp, yesterDayCtrlPrefab, false, true);

    }

    void OnPrebtnClick()
    {
       
    }
}
