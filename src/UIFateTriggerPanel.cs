/*
 * Lists the newly enabled fates from HeroDataCenter.newEnabledFateList in a grid. Closing clears
 * that list and newGetHeroList and sends the guide close event. GetFateItemDataList turns server
 * fate beans into item data. It keeps only fates whose template exists and whose heroID1 names a
 * hero in the player's formation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFateTriggerPanel : UIPanelCtrlBase {

	public GameObject fateItemPrefab;
	
	public UISuperGrid listGrid;
	
	protected override void _OnOpen (params object[] obj)
	{
		List<FateItemData> fateItemDataList = null;
        // A null list still fills the grid, using an empty list.
        if (HeroDataCenter.newEnabledFateList == null)
        {
            Debug.Log("No new enabled fates");
            fateItemDataList = new List<FateItemData>();
        }
        else fateItemDataList = HeroDataCenter.newEnabledFateList;
		
		this.listGrid.SetInfoList<FateItemData>(fateItemDataList, fateItemPrefab, false, true);
	}
	
    protected override void _OnClose()
    {
        // Nulling this stops UIHeroComposePanel.ShowHeroInfo from opening this panel again, since
        // it opens it only when the list is non-null.
        HeroDataCenter.newEnabledFateList = null;
        HeroDataCenter.newGetHeroList.Clear();
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }
			
	public static List<FateItemData> GetFateItemDataList(List<HeroFateMsgBean> beanList)
	{
		// Capacity is the bean count, but the result can be shorter after filtering.
		List<FateItemData> dataList = new List<FateItemData>(beanList.Count);
		
		for(int i = 0; i < beanList.Count; ++ i)
		{
			StoryTemplateVO tmpl = StoryTemplateVODataCenter.GetTemplateVO(beanList[i].fateId, true);
            if (tmpl == null || !IsFateHeroInFormation(tmpl)) continue;
			FateItemData data = new FateItemData();
			data.id = beanList[i].fateId;
			data.fateTmpl = tmpl;
			data.hasGot = true;
			dataList.Add(data);
		}
		
		return dataList;
	}
    
    private static bool IsFateHeroInFormation(StoryTemplateVO tmpl)
    {
        // Only heroID1 is checked.
        if (IsFateHeroInFormation__(tmpl.heroID1)) return true;

        return false;
    }
    
    private static bool IsFateHeroInFormation__(string heroID)
    {
        // An empty string or "0" means no hero. Otherwise the string is parsed into ids, and the
        // result is true if any id matches any formation heroId.
        if (heroID == string.Empty || heroID == "0") return false;
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        int[] ids = FateItemCtrl.GetFateIdInString(heroID);
        for (int i = 0; i < ids.Length; i++ )
        {
            for (int j = 0; j < formation.Count; j++)
            {
                if (ids[i] == formation[j].heroId)
                    return true;
            }
        }
        return false;
    }
	
	/// <summary>
	/// Fills the static list with ten fixed fate ids and their templates; hasGot is left unset.
	/// </summary>
	private void CreateDebugData()
	{
		int[] fateIds = {101,102,103,104,105,268,269,270,271,272};
		
		List<FateItemData> dataList = new List<FateItemData>();
		for(int i = 0; i < 10; ++ i)
		{
			FateItemData data = new FateItemData();
			data.id = fateIds[i];
			data.fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(data.id, true);
			dataList.Add(data);
		}
		
		HeroDataCenter.newEnabledFateList = dataList;
	}
}
