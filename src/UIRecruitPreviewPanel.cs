/*
 * Shows which heroes each recruit tier can give, one tab per tier. On first open it builds the
 * tier lists from the preview templates and sorts them, then reuses them on later opens. A single
 * type argument shows or hides greenRankGo. Tab 0 is selected on every open, and OnTabSelected
 * fills the super grid with the chosen list. Clicking a grid cell opens the hero's attribute
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitPreviewPanel : UIPanelCtrlBase
{
	public UISuperGrid heroItemGrid; 
	public GameObject heroItemPerfab;
    public GameObject greenRankGo;
    public UIAnimTabCtrl tabCtrl;

    private List<HeroData> totalHeroList;
    private List<HeroData> juniorRecruitHeroList;
    private List<HeroData> seniorRecruitHeroList;
    private List<HeroData> topRecruitHeroDataList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        CreateHeroData();

        // With any other number of arguments, greenRankGo keeps its previous state.
        if (obj.Length == 1)
        {
            // The argument must be a boxed int, or this unboxing throws InvalidCastException.
            int type =(int)obj[0];
            if (type > 0)
            {
                greenRankGo.SetActive(true);
            }
            else
            {
                greenRankGo.SetActive(false);
            }
        }
        
        tabCtrl.SelectTab(0);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    void CreateHeroData()
    {
        // The lists are built only once per panel instance, so later opens show the data read the
        // first time.
        if (totalHeroList != null)
        {
            return;
        }

        totalHeroList = new List<HeroData>();

        juniorRecruitHeroList = new List<HeroData>();
        seniorRecruitHeroList = new List<HeroData>();
        topRecruitHeroDataList = new List<HeroData>();

        RecruityPreviewTemplateVO[] attay = RecruityPreviewTemplateVODataCenter.instance.array;
        for (int i = 0; i < attay.Length; ++i)
        {
            RecruityPreviewTemplateVO vo = attay[i];
            // SortHero treats an entry whose heroTmpl is null as equal to any other.
            HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(vo.heroId);

            HeroData heroData = new HeroData();
            heroData.heroTmpl = heroTemplateVO;
            totalHeroList.Add(heroData);

            // An entry whose recruitType matches none of the three tiers lands only in
            // totalHeroList.
            if (vo.recruitType == (int)EmPubRecruit.Junior)
            {
                juniorRecruitHeroList.Add(heroData);
            }
            else if (vo.recruitType == (int)EmPubRecruit.Senior)
            {
                seniorRecruitHeroList.Add(heroData);
            }
            else if (vo.recruitType == (int)EmPubRecruit.Top)
            {
                topRecruitHeroDataList.Add(heroData);
            }
        }

        juniorRecruitHeroList.Sort(SortHero);
        seniorRecruitHeroList.Sort(SortHero);
        topRecruitHeroDataList.Sort(SortHero);
    }

    /// <summary>
    /// This table is indexed by heroType % 10, which must be 0–4. A larger value ranks its army
    /// type earlier, so the order is type 2, then 1, 3 and 4.
    /// </summary>
    static int[] heroTypeSortValue = { 0, 3, 4, 2, 1 };  //armyTyoe 1步兵 2弓兵 3轻骑兵 4重骑兵

    /// <summary>
    /// Orders by higher grade first, then by the larger army-type value, then by higher heroID. A
    /// positive result puts heroB first; for example, grade 3 against grade 5 returns 1.
    /// </summary>
    public static int SortHero(HeroData heroA, HeroData heroB)
    {
        if (heroA.heroTmpl == null || heroB.heroTmpl == null)
        {
            return 0;
        }

        //品质
        if (heroA.heroTmpl.grade != heroB.heroTmpl.grade)
        {
            return heroB.heroTmpl.grade > heroA.heroTmpl.grade ? 1 : -1;
        }

        //兵种
        int armyTyoeA = heroA.heroTmpl.heroType % 10;
        int armyTyoeB = heroB.heroTmpl.heroType % 10;
        if (armyTyoeA != armyTyoeB)
        {
            // For example, army type 1 (value 3) against army type 2 (value 4) returns 1, so the
            // type-2 hero comes first.
            return heroTypeSortValue[armyTyoeB] > heroTypeSortValue[armyTyoeA] ? 1 : -1;
        }

        //ID
        return heroB.heroTmpl.heroID.CompareTo(heroA.heroTmpl.heroID);
    }
    
	public void OnTabSelected(int selectedId)
	{
        // Tabs 0, 1 and 2 map to junior, senior and top. Any other id leaves the grid unchanged.
        switch (selectedId)
        {
            case 0:
                RefreshHeroSuperGrid(juniorRecruitHeroList);
                break;
            case 1:
                RefreshHeroSuperGrid(seniorRecruitHeroList);
                break;
            case 2:
                RefreshHeroSuperGrid(topRecruitHeroDataList);
                break;
        }
	}

	public void RefreshHeroSuperGrid(List<HeroData> heroList)
	{
		// The grid is cleared first, so an empty or null list leaves it empty.
		heroItemGrid.ClearObjList();
		if (heroList == null || heroList.Count == 0)
		{
			return;
		}
		
		heroItemGrid.SetInfoList(heroList, heroItemPerfab, false, false);
		// The name string must match the OnHeroItemClick method below.
		heroItemGrid.SetCallBackFunction(gameObject, "OnHeroItemClick", true);
        
	}

	/// <summary>
	/// Grid cells are UIRecruitResultItem. Mode 1 with the hero id matches what the result card
	/// sends for a whole hero.
	/// </summary>
	void OnHeroItemClick(UIRecruitResultItem itemCtrl)
	{
		object[] paras = new object[2];
		paras[0] = 1;
		paras[1] = itemCtrl.heroData.heroTmpl.heroID;
		UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", paras);
	}
}
