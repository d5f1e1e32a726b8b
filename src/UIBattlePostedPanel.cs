/*
 * Runs the pre-battle hero placement screen. Init computes the grid's shown and hidden positions
 * from the UI root height, rebuilds hero name tags, fills the title labels by battle type and
 * snaps the grid off-screen. Selecting a tower opens either the hero operation menu or the hero
 * grid. Picking a grid item places a hero after limit and resource checks, then updates the
 * remaining-count label and tags. The fight button checks the placed count, sends hero positions
 * to the server and starts the prepare phase before closing; closing clears the static instance
 * and selectedTower.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIBattlePostedPanel : UIPanelCtrlBase
{
    const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_NOHEROIN = "clubbattle_pve_posted_canotfight_noheroin";
    const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_COMPLATE = "clubbattle_pve_posted_canotfight_complate";

    const float TOWERLOCK_OFFSET_X = 0f;
    const float TOWERLOCK_OFFSET_Y = 140f;
    const float HERO_OPERATION_OFFSET_Y = 100f;
    /// <summary>
    /// Once heroCountOnTowerShouSha reaches this cap, OnItemClick refuses to put another isShouSha
    /// hero onto an empty tower or onto one holding the player's own hero.
    /// </summary>
    const int HERO_SHOUSHA_LIMIT = 2;

	public GameObject closeBtn;
	public GameObject objAppstoreHide;
	public UILabel waveNameLabel;
    public UILabel waveNumLabel;
    public UILabel heroLimitLabel;
    public UIPanel popPanel;
    public UISuperGrid heroGrid;
    public GameObject heroGridRoot;
	public UIAnimManager waveInfoAM;
    public UILabel waveLabel;
    public GuideMountPointCtrl heroMountPoint;
    public GuideBgDragTipAnimation bgDragTipAnimation;
	public GameObject btnRecruitNowGo;
	public GameObject btnUnlockNewGo;
	public UILabel labelUnlockNew;
	public UIAnimEffectSyn uiFight;

	/// <summary>
	/// Pool of name tags. Entry 0 is cloned whenever no tag is free, so the list needs at least one
	/// tag.
	/// </summary>
	public List<UIHeroTitle> heroTitleList = new List<UIHeroTitle>();
	
	/// <summary>
	/// Copied from TowerCtrl.selectedTower in ShowSelectTower, read by the click handlers and reset
	/// to null on close.
	/// </summary>
	public static TowerCtrl selectedTower;
	
	//以下内容行为上填写
	public static Vector3 posHideList;
	public static Vector3 posShowList;
	/// <summary>
	/// The current wave's hero cap, set by the Init* method for the battle type and shown by
	/// RefreshHeroLimit.
	/// </summary>
	public static int heroCountLimit;
	public int recommendHeroType;
	
	public static UIBattlePostedPanel instance;
	/// <summary>
	/// Counts how often the two-hero notice was shown; the guide hint runs only when the first one
	/// closes.
	/// </summary>
	public int insufficientPostedHeroTipTimes = 0;

	protected override void _OnOpen(params object[] obj)
	{
		instance = this;
        if (closeBtn != null)
        {
            closeBtn.SetActive(BeginnersGuideLogic.IsBeginnersGuideFinished());
        }
        
		Init();
	}

	protected override void _OnPause()
	{
		// The fight effect is hidden while the panel is paused and shown again on resume.
		uiFight.gameObject.SetActive(false);
	}

    protected override void _OnResume()
    {
        uiFight.gameObject.SetActive(true);
    }
	
	protected override void _OnClose()
	{
		if (heroMountPoint != null)
		{
			heroMountPoint.gameObject.SetActive(false);
		}
		HideHeroTitles();
		selectedTower = null;
		instance = null;
	}

    public void HideHeroTitles()
    {
        foreach (UIHeroTitle heroTitle in heroTitleList)
            heroTitle.Clear();
    }

    public void ShowAllHeroTitles()
    {
        // Depths restart at the minimum, then every current hero gets a tag with fresh depths;
        // non-HeroAI actors become null through the cast and are skipped.
        UIHeroTitle.ResetDepth();

        List<ActorAIBase> heroList = LevelManagerBattle.GetHeroList();
        foreach (ActorAIBase actor in heroList)
        {
            ShowHeroTitle(actor as HeroAI);
        }
    }

	public void ShowHeroTitle(HeroAI actor)
	{
        if (actor == null)
            return;

        // Past the depth ceiling, all tags are renumbered from the minimum before this one is
        // handled.
        if (UIHeroTitle.ReachMaxDepth())
        {
            ShowAllHeroTitles();
        }
		
		// A hero that already has a tag only gets new, higher depths.
		foreach (UIHeroTitle heroTitle in heroTitleList)
		{
            if (heroTitle.actorFollow == actor)
            {
                heroTitle.SetDepth();
				return;
		    }
		}
		
		UIHeroTitle one = null;
		foreach (UIHeroTitle heroTitle in heroTitleList)
		{
            if (heroTitle.actorFollow == null)
            {
				one = heroTitle;
				break;
			}
		}
		
		// If no tag is free, the first one is cloned under the same parent, its scale is reset,
		// and the clone is added to the pool.
		if (one == null)
        {
			GameObject heroTitleGo = (GameObject)GameObject.Instantiate(heroTitleList[0].gameObject);
			one = heroTitleGo.GetComponent<UIHeroTitle>();
			heroTitleGo.transform.parent = heroTitleList[0].transform.parent;
			heroTitleGo.transform.localScale = Vector3.one;
			heroTitleList.Add(one);
		}
		
		//修改标签、位置
		one.SetActor(actor, actor.dataStars, actor.heroTemp.grade);
	}
	
	public void HideHeroTitle(ActorAIBase actor)
	{
		foreach (UIHeroTitle heroTitle in heroTitleList)
		{
            if (heroTitle.actorFollow == actor)
            {
				heroTitle.Clear();
				return;
			}
		}
	}

    //行为数值计算
	public void Init()
	{
		// For example, an active height of 640 gives dDis 320, so the shown grid sits at y -292
		// and the hidden one at y -500.
		int dDis = UIRoot.list[0].activeHeight / 2;
		posShowList = new Vector3(0, -dDis + 28);
		posHideList = new Vector3(0, -dDis - 180);
		
		heroMountPoint.gameObject.SetActive(false);

        if(objAppstoreHide != null)
			objAppstoreHide.SetActive(true);
		
		// Tags are cleared before rebuilding so tags of heroes no longer present are freed.
		HideHeroTitles();
		ShowAllHeroTitles();
		
		// Normal, highest-war and any other battle type all use InitNormalPost.
		switch (Main.battleType)
		{
		case BattleType.CLUB_BATTLE:
			InitClubPost();
			break;
		case BattleType.DAILY_BATTLE:
			InitDailyPost();
			break;
		case BattleType.NORMAL_BATTLE:
			InitNormalPost();
			break;
		case BattleType.WARHIGHEST_BATTLE:
			InitNormalPost();
			break;
		default:
			InitNormalPost();
			break;
		}
		
		RefreshHeroLimit();
		// A duration of 0 moves the grid to the hidden position with no visible slide.
		HideHeroGrid(0);

        // The drag tip shows only for wave 201 on first play on wide screens. For example,
        // 1136x640 gives 1.775 and shows it, while 1024x768 gives 1.33 and does not.
        if (Main.waveID == 201 && LevelManagerBattle.isFirstPlay && (Screen.width / (float)Screen.height) > 1.34)
        {
            bgDragTipAnimation.gameObject.SetActive(true);
            bgDragTipAnimation.StartBgDragTip();
        }
	}
	
	public void InitClubPost()
	{
		BattleNormalSetVO battleWaveSet = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
		string difName = StormLocalization.Get("castle_pve_difficult");
		// The difficulty text comes from a key built from the fight level, for example level 3
		// gives Id_General_3, inserted into the castle_pve_difficult format.
		string indexName = ("Id_General_" + ClubBattleDataCenter.fightLevel );
		waveNameLabel.text = string.Format(difName, StormLocalization.Get(indexName));//当前难度
		waveNumLabel.text = StormLocalization.Get(battleWaveSet.levelInfoName);//当前波数
		heroCountLimit = battleWaveSet.heroCountLimit;
	}
	
	public void InitNormalPost()
	{
		BattleLevelInfoVO battleLevelInfoVO =  StaticDataCenter.GetBattleLevelInfoTemplate(Main.levelID);
		BattleNormalSetVO battleWaveSet = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

		waveNameLabel.text = StormLocalization.Get(battleLevelInfoVO.levelInfoName);
		waveNumLabel.text = StormLocalization.Get(battleWaveSet.levelInfoName);
		heroCountLimit = battleWaveSet.heroCountLimit;

        // Waves 100000 and 100001 show only the wave name; other waves show the level name, a dash
        // and the wave name.
        if (Main.waveID != 100000 && Main.waveID != 100001)
        {
            ShowWaveInfo(StormLocalization.Get(battleLevelInfoVO.levelInfoName) + "-" + StormLocalization.Get(battleWaveSet.levelInfoName));
        }
        else
        {
            ShowWaveInfo(StormLocalization.Get(battleWaveSet.levelInfoName));
        }


    }
	
	public void InitDailyPost()
	{
		DailyInstanceTemplateVO instance = DailyInstanceDataCenter.curInstance;
		BattleNormalSetVO battleWaveSet = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
		
		waveNameLabel.text = StormLocalization.Get(instance.instanceNameID2);
		// Daily battles leave the wave number empty, and wave 100001 shows no wave banner at all.
		waveNumLabel.text = string.Empty;
		heroCountLimit = battleWaveSet.heroCountLimit;

        if (Main.waveID != 100001)
        {
            ShowWaveInfo(StormLocalization.Get(instance.instanceNameID2) + "-" + StormLocalization.Get(battleWaveSet.levelInfoName));
        }
	}

    void ShowWaveInfo(string text)
    {
        waveLabel.text = text;
        if (waveInfoAM != null)
            waveInfoAM.Play();
    }

	public void ShowSelectTower()
	{
		selectedTower = TowerCtrl.selectedTower;
		if (selectedTower != null && selectedTower.myHero != null)
        {
			BattleOperation.Show(this.gameObject);
		}
        else
        {
			OpenGrid();
		}
	}
	
	public void HideSelectTower()
	{
		BattleOperation.Hide();
        HideHeroGrid();
    }

    private void OpenGrid()
    {
        ShowHeroGrid();

        if (selectedTower != null && selectedTower.myHero != null)
        {
            ShowHeroTitle(selectedTower.myHero);
        }
    }

    public void ShowHeroGrid()
    {
        RefreshHeroGrid();
        heroGridRoot.SetActive(true);
        TweenPosition.Begin(heroGridRoot, 0.3f, posShowList);
    }

    public void HideHeroGrid(float time = 0.3f)
    {
        TweenPosition.Begin(heroGridRoot, time, posHideList);
    }

	private void RefreshHeroLimit()
	{
		int myUsedCount = LevelTowerHero.heroCountOnTower;
		// Shows the remaining count over the limit; for example, a limit of 5 with 2 heroes on
		// towers reads 3/5.
		heroLimitLabel.text = (heroCountLimit - myUsedCount) + "/" + heroCountLimit;
	}
	
	private void RefreshHeroGrid()
	{
        BattleOperation.RefreshHeroGrid(this.gameObject, heroGrid);

        if (heroGrid.itemObjList.Count > 0)
        {
            heroMountPoint.bindOjbect = heroGrid.itemObjList[0];
            heroMountPoint.transform.position = heroMountPoint.bindOjbect.transform.position;
            heroMountPoint.gameObject.SetActive(true);
        }
        
        // Outside club battles, the recruit button appears only when no free hero is left and
        // function 3 is open; otherwise both the recruit and unlock buttons are hidden.
        if (Main.battleType != BattleType.CLUB_BATTLE)
        {
            if (LevelTowerHero.freeHeroList.Count <= 0 && RoleDataCenter.IsFunctionOpened(3))
            {
                btnRecruitNowGo.SetActive(true);
                ShowUnlockNew();
            }
            else
            {
                btnRecruitNowGo.SetActive(false);
                btnUnlockNewGo.SetActive(false);
            }
        }
	}

	void ShowUnlockNew()
	{
		int nowLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		PlayerExpTemplateVO info = PlayerExpTemplateVODataCenter.GetTemplateVO(nowLevel);
		PlayerExpTemplateVO[] infoArray = PlayerExpTemplateVODataCenter.instance.array;
		// Searches from index nowLevel onward for the first entry whose pvpPlayer is one above the
		// current level's. For example, a current value of 3 searches for 4 and shows that entry's
		// lv; if nothing matches, the button is hidden.
		int value = info.pvpPlayer + 1;
		for (int i = nowLevel; i < infoArray.Length; i++)
		{
			if (infoArray[i].pvpPlayer == value)
			{
				labelUnlockNew.text = string.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel" ), infoArray[i].lv);
				btnUnlockNewGo.SetActive(true);
				return;
			}
		}

		btnUnlockNewGo.SetActive(false);
    }
	
	public void onBackBtnClick()
	{
		// Hero positions are sent before each scene change made from this screen.
		LevelTowerHero.SendHeroXyToServer();
        if (Main.IsInClubPveBattle())
        {
            Main.StartClubBattleScene();
        }
        else
        {
            //waveID传-1 代表不用进副本，iStartFightNow传false代表进副本的时候不用挑战
            Main.StartLevelMapScene(-1, -1, false);
        }
	}
	
	public void onMainCityBtnClick()
	{
		LevelTowerHero.SendHeroXyToServer();
		Main.StartCityScene();
	}
	
	public void OnRecruitNow()
	{
		LevelTowerHero.SendHeroXyToServer();
		// The target panel is registered before the city scene is started.
		Main.SetChangeScenePanel ("City/RecruitUIpanel");
		Main.StartCityScene ();
	}
	
    public void onTipMarkBtnClick()
	{
		popPanel.gameObject.SetActive(true);
    }

    public void onPopCloseBtnClick()
	{
		popPanel.gameObject.SetActive(false);
    }
	
	public void OnTaskBtnClick()
	{
		Main.SetChangeScenePanel("City/TaskPanel");
		Main.StartCityScene();
	}
	
	public void OnStarBtnClick()
	{
		Main.SetChangeScenePanel("City/UIFbLevelPanel");
		Main.StartCityScene();
	}
	
	void OnItemClick(UIHeroTowerOnItem heroItemView)
	{
		//自己家城墙的、非自己英雄的，城墙上的自己英雄数量不能超过2
		if (LevelTowerHero.heroCountOnTowerShouSha >= HERO_SHOUSHA_LIMIT
            && heroItemView.towerHeroData.isShouSha)
		{
            // With the cap reached, a shousha hero may still replace another player's hero. It is
            // refused for an empty tower or for a tower holding the player's own hero, matched by
            // roleKey.
            if (selectedTower.myHero == null
                || selectedTower.myHero.playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("hero_shousha_limit"));
                return;
            }
		}
		
		if (LevelManagerBattle.heroRes < heroItemView.towerHeroData.heroTemp.buildRes)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("hero_no_enough_resource"));
			return;
		}
		
		// The previous hero is read before HeroIn, so its tag can be hidden once the new hero is
		// placed.
		HeroAI oldAi = selectedTower.myHero;
		HeroAI heroAi = LevelTowerHero.HeroIn(selectedTower, heroItemView.towerHeroData);
		if (heroAi != null)
        {
			if (oldAi != null)
			{
				HideHeroTitle(oldAi);
			}
			
			RefreshHeroLimit();
            selectedTower.SelectTower(false);
            HideHeroGrid();
			ShowHeroTitle(heroAi);
		}
    }
	
	public void OnHeroSellClick()
    {
		// The hero is read before HeroOut, so the tag hidden afterwards belongs to the hero that
		// was on the tower.
		HeroAI heroAi = selectedTower.myHero;
		bool ok = LevelTowerHero.HeroOut(selectedTower);
		if (ok)
		{
			HideHeroTitle(heroAi);
			BattleOperation.RefreshHeroGrid(this.gameObject, heroGrid);
			RefreshHeroLimit();
			HideHeroGrid();
		}
    }

	public void onFightBtnClick()
	{
        int heroCountOnTower = LevelTowerHero.heroCountOnTower;

        // Wave 10201 requires two heroes while the beginner guide is unfinished; every other case
        // requires at least one.
        if (Main.waveID == 10201 && !BeginnersGuideLogic.IsBeginnersGuideFinished())
        {
            if (heroCountOnTower < 2)
            {
                // Closing this notice calls OnInsufficientPostedHeroTipClosed on this object.
                MUtils.ShowNotice(StormLocalization.Get("Guide_PleastPost2Hero"), this.gameObject, "OnInsufficientPostedHeroTipClosed");
                insufficientPostedHeroTipTimes++;
                return;
            }

            BeginnersGuideLogic.SpecialPostHeroGuide(0);
        }
        else
        {
            if (heroCountOnTower == 0)
            {
                MUtils.ShowNotice(StormLocalization.Get("NoneHeroONTower"));
                return;
            }
        }
                
		
		LevelTowerHero.SendHeroXyToServer();
		ReadyToFight();
	}

    public void OnInsufficientPostedHeroTipClosed()
    {
        // This runs only after the first notice. For example, with one hero placed, the guide is
        // asked for 2 - 1 = 1 more.
        if (insufficientPostedHeroTipTimes == 1)
        {
            BeginnersGuideLogic.SpecialPostHeroGuide(2 - LevelTowerHero.heroCountOnTower);
        }
    }

	public void ChallengeSuccees(params object[] obj)
	{
		int btnIndex = 1;
		// The button index defaults to 1 when no argument is given; any other value is logged and
		// the fight does not start.
		if (obj.Length > 0)
		{
			btnIndex = (int)obj[0];
		}
        
		if (btnIndex != 1)
		{
			Debug.LogError("ChallengeSuccees Wrong Type=" + btnIndex);
			return;
		}
        
		ReadyToFight();
	}
	
	public void ReadyToFight()
	{
        //布阵消失，返回战斗页面启动准备阶段
		Fight();
        // Fight runs before the panel is closed.
        CloseClick();
	}
	
	public void Fight()
	{
        HideHeroGrid();
        LevelManagerBattle.instance.StartPrepare();

        if (LevelManagerBattle.battlePanel != null)
        {
            // Wave 100001 starts with the skill bar hidden, which also suppresses mana balls; the
            // battle panel is activated afterwards.
            if (Main.waveID == 100001)
            {
                LevelManagerBattle.battlePanel.ShowSkillBar(false);
            }

            MUtils.SetActive(LevelManagerBattle.battlePanel.transform, true);
        }
	}
}
