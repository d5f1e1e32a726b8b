/*
 * Shows the player's owned heroes that are not already in the formation, so one can be picked for
 * a slot. Opening the panel sets the shared instance and the HeroListItemCtrl choose flag, then
 * subscribes RefreshHeroList to hero-list data. RefreshHeroList sorts the heroes, filters out
 * those already placed, fills the grid and anchors the guide marker on the first item. Closing
 * clears the instance and unsubscribes, so the callback does not outlive the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChooseHeroToFormationPanel : UIPanelCtrlBase
{
	#region members defination

    public static ChooseHeroToFormationPanel instance;
    

    public UISuperGrid heroListGrid;
    public GameObject prefabHeroListItemCtrl;

	public GuideMountPointCtrl mountPoint;

	#endregion

	#region override
    protected override void _OnOpen(params object[] obj)
    {
		// The guide marker starts hidden and is shown only once the refresh finds at least one
		// item.
		mountPoint.gameObject.SetActive(false);

		instance = this;
		// The static flag on HeroListItemCtrl is how list items know they are in picking mode.
		HeroListItemCtrl.isChooseHero = true;
        
		DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, RefreshHeroList, true);
	}

	protected override void _OnClose()
	{
		instance = null;
		if (mountPoint != null && mountPoint.gameObject != null)
		{
			mountPoint.gameObject.SetActive(false);
		}

		DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, RefreshHeroList);
	}
	#endregion

	public void RefreshHeroList(params object[] objs)
	{
	    List<HeroData> ownHeroList = HeroDataCenter.GetHeroData();
	    ownHeroList.Sort(HeroDataCenter.SortHeroByPower);

        
        // 排除已经上阵的英雄
        List<HeroData> leftHero = new List<HeroData>(ownHeroList.Count);
        // Reads the formation held by the open FormationPanel, so that panel's instance must be
        // set before this refresh runs.
        List<ArenaEmbattleInfo> embattle = FormationPanel.instance.lineUpCtrl.myFormation;
        for (int i = 0; i < ownHeroList.Count; i++)
        {
            // Slots are compared from index 1 onward, and null slots are skipped.
            int j = 1;
            for (; j < embattle.Count; j++)
            {
                if (embattle[j] == null)
                    continue;
                if (ownHeroList[i].heroServerData.key == embattle[j].heroKey)
                    break;
            }
            // 英雄没有上阵
            if (j >= embattle.Count)
                leftHero.Add(ownHeroList[i]);
        }

        heroListGrid.SetInfoList<HeroData>(leftHero, prefabHeroListItemCtrl, false, true);

        heroListGrid.SetCallBackFunction(gameObject, "OnHeroListItemClicked", true);

		// With an empty list, the guide marker stays hidden as set in _OnOpen.
		if(heroListGrid.itemObjList.Count>0)
		{
			HeroListItemCtrl item = heroListGrid.itemObjList[0].GetComponent<HeroListItemCtrl>();
			mountPoint.bindOjbect = item.chooseBtn;
			mountPoint.transform.position = item.chooseBtn.transform.position;
			mountPoint.gameObject.SetActive(true);
		}

	}
    
    #region interface response

    public void OnHeroListItemClicked(HeroListItemCtrl item)
    {
        // Passes the clicked hero's index in the list returned by GetHeroData, not its position in
        // this filtered grid.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", 0, HeroDataCenter.GetHeroData().IndexOf(item.data));

		RedPointManager.GetInstance().HeroHasNewPurpleClick(item.data);
    }


    #endregion
}
