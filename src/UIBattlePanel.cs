/*
 * Drives the in-battle HUD. It resets the panel for a new battle and plays the opening effect. It
 * then slides in either the skill bar or the hero list, depending on whether the selected tower
 * holds a hero. Tower-selection and hero-placement handlers only set the showSkill/showHero flags,
 * and Update performs the switch on the next frame. The speed button keeps its state in the label
 * text, so the label and Main.SetGameSpeed are always changed together. Continue, restart and
 * back-to-city each call Main.Resume first.
 */
using UnityEngine;
using FengBao_StaticData;

/// <summary>
///  战斗界面.显示血条，蓝条，释放技能
/// </summary>
public class UIBattlePanel : UIPanelCtrlBase
{
	public GameObject clubFbPausePanel;//俱乐部副本PausePanel
	public DelayInactive blackCover;
	
	public UIParticleEffect effectStart;
	
	public GameObject pauseGameGo;
	public GameObject gameSpeedGo;

	public UILabel labelGameSpeed;
	
	public UIBattleLevelPanel levelPanel;
	public GameObject skillBarGo;
	public BattleUISkillCtrl[] skillTable;
	public UILabel skillTip;
	public EnergySliderCtrl energyCtrl;
	public VoidDelegate skillBarTweenFinishedNotify;
	public UIBattleDynamicPanel dynamicPanel;

	public GuideMountPointCtrl heroMountPoint;
	public GameObject heroListGo;
	public UISuperGrid heroGrid;
	
	public Animator animFlash;//闪动
	
	public Transform heroQiziTrans;
	public Transform heroQiziCoverTrans;//黑色
	
	/// <summary>
	/// Pending view requests, set by ShowSelectTower, HideSelectTower and OnItemClick, then
	/// consumed and cleared by Update. Each setter turns one flag on and the other off, so at most
	/// one is acted on per frame and the latest request wins.
	/// </summary>
	private bool showSkill;
	private bool showHero;
	/// <summary>
	/// When false, ShowEnergyBall does nothing and ShowSkillList runs the slide tween without
	/// activating the bar; it is changed only through ShowSkillBar.
	/// </summary>
	private bool isSkillBarVisible = true;

    protected override void _OnOpen(params object[] obj)
    {
        dynamicPanel.Init();
    }

	protected override void _OnPause()
    {
        UIAnimCenter.StopAnim(GetInstanceID()); //pause的中断动画会引起界面丢失，需要finish

        base._OnPause();
    }

    //结界结束游戏，隐藏界面
	public void HideFightPanel()
	{
		levelPanel.InitBattle();
		BattleUISkillCtrl.Reset();
		
		heroListGo.SetActive(false);
		heroQiziTrans.gameObject.SetActive(false);

		skillBarGo.SetActive(false);
		clubFbPausePanel.SetActive(false);
		gameSpeedGo.SetActive(false);
		pauseGameGo.SetActive(false);
		
		energyCtrl.Clear();
	}

    //结界开始游戏，显示头像和技能按钮等
	public void ShowFightPanel(int totalLife, int maxMana, int startMana, int maxTime)
	{
		//游戏加速
		if (RoleDataCenter.IsFunctionOpened(33))
		{
			gameSpeedGo.SetActive(true);
		}
		//暂停
		if (!RoleDataCenter.IsFunctionOpened(32))
		{
			pauseGameGo.SetActive(false);
		}
		else
		{
			pauseGameGo.SetActive(true);
		}
		// The skill bar stays hidden here and is slid in later through ShowSkillList, for example
		// when the opening effect ends.
		skillBarGo.SetActive(false);
		if (skillTip != null)
        {
            // The tip label is handed to BattleUISkillCtrl through a static field, so every skill
            // slot shares this one label.
            BattleUISkillCtrl.labelTip = skillTip;
            skillTip.gameObject.SetActive(false);
        }

        ClearAllSkill();
		
		heroListGo.SetActive(false);
		heroQiziTrans.gameObject.SetActive(false);
		
		// OnGameSpeed reads this text as the current speed state, so resetting it together with
		// the speed to 1 makes the next click go to x2.
		labelGameSpeed.text = "x1";
		Main.SetGameSpeed(1);
		clubFbPausePanel.SetActive(false);

		ChangeSkillSlider(maxMana, startMana);
		levelPanel.InitLevelInfo();
	}

	public void ShowCountDownTime(float time, float timeLimit)
	{
        if (levelPanel == null)
            return;
		levelPanel.ShowCountDownTime(time, timeLimit);
	}

    //飞一个魔法球到蓝条上
	public void ShowEnergyBall(Vector3 posFrom, int mana)
	{
        // Mana balls are skipped entirely while the skill bar is hidden; the slider value can
        // still be set through ChangeSkillSlider.
        if (!isSkillBarVisible)
            return;
        
        energyCtrl.ShowManaBall(posFrom, mana);
	}

    //直接更改蓝条数值，不带飞球动画
	public void ChangeSkillSlider(int maxMana, int curMana)
	{
        energyCtrl.SetSlider(maxMana, curMana);
	}

	public void StartBattleEffect()
	{
        // The black cover gets a lifetime of 0 and is turned off explicitly in
        // StartBattleEffectOver, which is the callback of the effect below.
        ShowBlackCover(true);
		effectStart.Play(1.2666667f, StartBattleEffectOver);
	}

    //开场动画结束
	public void StartBattleEffectOver()
	{
		ShowBlackCover(false);
		ShowSkillList();

        //显示操作提示
        BattleTipsTemplateVO myBattleTipsTemplate = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        // The tutorial panel opens only when a tips template exists for the current wave.
        if (myBattleTipsTemplate != null)
        {
			UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattleTutorialPanel");
        }
	}

	public void ClearAllSkill()
	{
        for (int i = 0; i < skillTable.Length; ++i)
		{
            // Passing null empties a slot but does not deactivate its GameObject;
            // ChangeHeroSkillUI activates a slot again when it receives a skill.
            skillTable[i].InitSkillCtrl(null);
		}
	}

    //使所有技能闪动
	public void FlashAllSkill()
	{
		for (int i = 0; i < skillTable.Length; ++i)
		{
            skillTable[i].ShowEffectCD();
		}
	}

    public void ChangeHeroSkillUI(int skillIndex, SkillAIHero heroSkill)
    {
        // Indexes at or beyond the table length are ignored, and a null skill empties the slot but
        // leaves it active.
        if (skillIndex < skillTable.Length)
        {
            if (heroSkill != null)
            {
                skillTable[skillIndex].gameObject.SetActive(true);
                skillTable[skillIndex].InitSkillCtrl(heroSkill);
            }
            else
            {
                skillTable[skillIndex].InitSkillCtrl(null);
            }
        }
    }
	
	public void ShowBlackCover(bool show, float dur = 0)
	{
        // The lifetime is set before activation, so the new duration is already in place when the
        // cover turns on.
        blackCover.lifetime = dur;
		blackCover.gameObject.SetActive(show);
	}
	
	//x1 x2 x3等速按钮点击
	public void OnGameSpeed()
	{
		// The label text is the state. x1 goes to x2. x2 goes to x3 if function 34 is opened,
		// otherwise back to x1. x3, or any other text, returns to x1.
		if(labelGameSpeed.text == "x1")
		{
			labelGameSpeed.text = "x2";
			Main.SetGameSpeed(2f);
		}
		else if(labelGameSpeed.text == "x2")
		{
			if (RoleDataCenter.IsFunctionOpened(34))
            {
				labelGameSpeed.text = "x3";
				Main.SetGameSpeed(3f);
			}
            else
            {
                labelGameSpeed.text = "x1";
                Main.SetGameSpeed(1f);
            }
		}
		else 
		{
			labelGameSpeed.text = "x1";
			Main.SetGameSpeed(1f);
		}
	}

    //暂停
    public void OnPauseGame()
    {
		// If the pause function is not opened, a notice with that function's click tip is shown
		// and the game keeps running.
		if (!RoleDataCenter.IsFunctionOpened(32))
		{
			NewFunctionTemplateVO _new_function_template = NewFunctionTemplateVODataCenter.GetTemplateVO(32, true);
			MUtils.ShowNotice(StormLocalization.Get(_new_function_template.clickTips), null, null);
			return;
		}
        
		// Club PVE battles pause with the embedded clubFbPausePanel, which OnContinueGame closes.
		// Other battles open UIBattlePausePanel, whose close handler calls Main.Resume.
		if (Main.IsInClubPveBattle())
		{
			clubFbPausePanel.SetActive(true);
		}
		else
		{
			UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattlePausePanel");
		}
		Main.Pause();
    }
	
	public void OnContinueGame()
	{
		Main.Resume();
		clubFbPausePanel.SetActive(false);
	}

	public void OnRestartGame()
	{
		Main.Resume();
		LevelManagerBattle.instance.Restart();
	}

	//强行终止战斗
    public void OnBackMainCity()
	{
		Main.Resume();
        EffectPoolManager.StopAllEffect();
		LevelManagerBattle.instance.StopLevel();
		Main.StartCityScene();
	}
	
	//加速动画播完回调转动画
    public void OnSkillBarAnimFinished()
    {
        // The notify callback is optional; the skills flash after the slide-in whether or not it
        // is set.
        if (skillBarTweenFinishedNotify != null)
            skillBarTweenFinishedNotify();

		FlashAllSkill ();
    }

	void Update()
	{
		// Each flag is cleared before acting, so a queued request runs exactly once.
		if (showSkill)
		{
			showSkill = false;
			ShowSkillList();
		}
		
		if (showHero)
		{
			showHero = false;
			ShowHeroList();
		}
	}

	public void ShowSelectTower()
	{
		// A tower holding a hero gets the operation menu; an empty or missing tower queues the
		// hero list for the next Update.
		if (TowerCtrl.selectedTower != null && TowerCtrl.selectedTower.myHero != null)
        {
			BattleOperation.Show(this.gameObject);
		}
        else
        {
			showHero = true;
			showSkill = false;
		}
	}
	
	public void HideSelectTower()
	{
		// Deselecting always hides the operation menu and queues the skill bar.
		BattleOperation.Hide();
		showSkill = true;
		showHero = false;
	}
	
	public void ShowHeroList()
	{
        // If the list is already showing, the method returns so the slide-in is not restarted.
        if (heroListGo.activeInHierarchy)
            return;
        
        skillBarGo.SetActive(false);
		BattleOperation.RefreshHeroGrid(this.gameObject, heroGrid);
        heroListGo.SetActive(true);
        heroQiziTrans.gameObject.SetActive(true);
        SetGuideMountPoint();
		// The list rises from 140 units below its resting position over 0.4 seconds and then calls
		// ShowHeroListFlash. The banner drops from 50 units above, and its black cover fades from
		// alpha 1 to 0.
		Vector3 posBegin = heroListGo.transform.localPosition + Vector3.down * 140;
		Vector3 posEnd = heroListGo.transform.localPosition;
        UIAnimCenter.StartAnim(GetInstanceID(), heroListGo.transform, posBegin, posEnd, CurveMethod.Pos_EaseOut, 0.4f, ShowHeroListFlash);

		posBegin = heroQiziTrans.transform.localPosition + Vector3.up * 50;
		UIAnimCenter.StartAnim(GetInstanceID(), heroQiziTrans, posBegin, heroQiziTrans.transform.localPosition, CurveMethod.Pos_EaseOut, 0.4f);
        UIAnimCenter.StartAnim(GetInstanceID(), heroQiziCoverTrans, 1, 0, CurveMethod.Alpha_Linear, 0.4f);
	}
	
	public void ShowHeroListFlash()
	{
		// Until the beginner guide is finished, the flash animation is kept off.
		if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
		{
			animFlash.gameObject.SetActive(false);
			return;
		}
		animFlash.gameObject.SetActive(true);
		
		if (animFlash != null)
		{
			animFlash.Play("Flash");
		}
	}

    public void ShowSkillBar(bool bShow = true)
    {
        // The flag is stored first so ShowEnergyBall and ShowSkillList respect it even when the
        // bar is already in the requested state.
        isSkillBarVisible = bShow;

        if (bShow)
        {
            // No slide-in is started on this path, so the notify is invoked directly instead of
            // through OnSkillBarAnimFinished.
            if (skillBarGo.activeInHierarchy)
            {
                //游戏已开场，使用技能界面已显示。此时应马上设置slider
                if (skillBarTweenFinishedNotify != null)
                    skillBarTweenFinishedNotify();
            }
            else
            {
                ShowSkillList();
            }
        }
        else
        {
            skillBarGo.SetActive(false);
        }
    }

	public void ShowSkillList()
	{
		// Returning when the bar is active prevents a second slide-in and a second
		// OnSkillBarAnimFinished callback.
		if (skillBarGo.activeInHierarchy)
			return;
		
		// The bar uses the same 140-unit rise as the hero list. When isSkillBarVisible is false,
		// the tween still starts but the bar stays inactive.
		Vector3 posBegin = skillBarGo.transform.localPosition + Vector3.down * 140;
		Vector3 posEnd = skillBarGo.transform.localPosition;
        UIAnimCenter.StartAnim(GetInstanceID(), skillBarGo.transform, posBegin, posEnd, CurveMethod.Pos_EaseOut, 0.4f, OnSkillBarAnimFinished);

        if (isSkillBarVisible)
            skillBarGo.SetActive(true);

		heroListGo.SetActive(false);
		heroQiziTrans.gameObject.SetActive(false);
	}
	
	public void OnHeroSellClick()
	{
		// HeroOut reports whether a hero was removed; only then are the hero grid and guide
		// pointer rebuilt.
		bool ok = LevelTowerHero.HeroOut(TowerCtrl.selectedTower);
		if (ok)
		{
			BattleOperation.RefreshHeroGrid(this.gameObject, heroGrid);
            SetGuideMountPoint();
		}
	}

	void OnItemClick(UIHeroTowerOnItem heroItemView)
	{
		// Placement costs heroTemp.buildRes battle resource. For example, with heroRes 80 and a
		// cost of 100, a tip pops up and nothing is placed.
		if (LevelManagerBattle.heroRes < heroItemView.towerHeroData.heroTemp.buildRes)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("hero_no_enough_resource"));
			return;
		}
		
		HeroAI heroAi = LevelTowerHero.HeroIn(TowerCtrl.selectedTower, heroItemView.towerHeroData);
		if (heroAi != null)
        {
			// A successful placement queues the skill bar and deselects the tower.
			showSkill = true;
			showHero = false;
			TowerCtrl.selectedTower.SelectTower(false);
		}
	}

    void SetGuideMountPoint()
    {
        // The guide pointer is bound to the first grid item; with an empty grid it is left as it
        // was.
        if (heroGrid.itemObjList.Count > 0)
        {
            heroMountPoint.bindOjbect = heroGrid.itemObjList[0];
            heroMountPoint.transform.position = heroMountPoint.bindOjbect.transform.position;
            heroMountPoint.gameObject.SetActive(true);
        }
        
    }
}
