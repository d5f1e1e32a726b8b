/*
 * Shows the end-of-battle screen for several battle kinds that share one result message. SetData
 * sorts the message's status code into win and battle-kind flags, then ShowLoseOrWinTitle starts a
 * chain of animations in which each step passes the next step as its completion callback, mostly
 * ending at the back and refight buttons. The flags, the stored result and the ornament-debris
 * flags are fields read by every step, so SetData must run before any Show method. A won grab or
 * arena battle can pause after the reward icons until the screen is clicked, then offers three
 * cards to pick. OnBtnOKClicked leaves for a scene chosen by the same flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using FengBao_StaticData;

public class PVPResultPanel : UIPanelCtrlBase
{
	public GameObject withoutCardObj;
	public GameObject winOBJ;
	public GameObject winCardObj;
	public GameObject loseOBJ;
	public GameObject pvpReportOBJ;

	public UIRecruitShowHero heroGoShow;
	public UIRecruitResultHeroInfo resultHeroInfo;
	public PvpVSInfoCtrl pvpVSInfoCtrl;

	public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
	public OrnamentPickResultCard[] cardArray = new OrnamentPickResultCard[3];

	public FbJieSuanWinTitleAnimation winTitleAnimation;
	public FbJieSuanLostTitleAnimation loseTitleAnimation;

	public FbJieSuanWinAwardArrayAnimation enhanceWaysAnimation;

	public FbJieSuanStarAnimation starAnimation;

	public FbJieSuanCardAnimation cardAnimation;

	public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;

	public FbJieSuanWinAwardGridAnimation awardGridAnimation;

	public FbJieSuanWinBtnAnimation backBtnAnimation;
	public FbJieSuanWinBtnAnimation refightBtnAnimation;

	public UILabel lblPassedPVPCheck;

	public GameObject continueObj;
	public UILabel ornamenDebrisName;
	public UILabel grabCost;
	public GameObject goGrabCostGroup;
	public AwardGridCtrl awardGrid;
	
	public FbEnhanceSuggestCtrl[] suggestions;

	// 如果需要展示卡牌，则等待；
	private bool waitToShowCards = false;
	//strong此战斗是否得到了洗练石；
	private bool hasGotOrnamentDebris = false;
	//strong此战斗是否洗练石通过卡片获得的；
	private bool hasGotOrnamentDebrisInCard = false;

	/// <summary>
	/// Result last passed to SetData; every Show step and OnBtnOKClicked read it, and the test
	/// toggle in Update replays it.
	/// </summary>
	private GC_Grab_Result_Msg battleResult = null;
	/// <summary>
	/// Reset on open and set by OpenCard; OnBtnOKClicked checks it to force one card open before
	/// leaving a won battle.
	/// </summary>
	private bool isCardOpened = false;
	/// <summary>
	/// Battle-kind flags, all recomputed from the status code in SetData.
	/// </summary>
	private bool isArena = false;
	private bool isGrab = false;
	private bool isTower = false;
	private bool isWorldBoss = false;
	private bool isPVPValidate = false;
	private bool isLimitRecruitHeroValidate = false;
	private bool isPvpReportValidate = false;
	private bool isWin = false;
	private bool isArmyBoss = false;

	public bool test = false;

	void Update ()
	{
		// Toggling test in the inspector reruns SetData on the stored result once, because the
		// flag is cleared right after.
		if (test) {
			SetData(battleResult);
			test = false;
		}
	}

	void Start ()
	{
		// Passing true also collects suggestion controls on inactive children, which
		// ShowEnhanceWays later refreshes.
		suggestions = GetComponentsInChildren<FbEnhanceSuggestCtrl>(true);
	}

	protected override void _OnOpen (params object[] obj)
	{
		isCardOpened = false;

		// The panel only loads a result when its first open argument is true; the result comes
		// from PvpDataCenter, and if it is missing the panel logs an error and stays as it was.
		if(obj!=null && obj.Length>0 && (bool)obj[0]){
			GC_Grab_Result_Msg a=PvpDataCenter.pvpBattleResult;
			if(a==null){
				Debug.LogError("There is no battle resutl");
				return;
			}
			SetData(a);
		}
	}

	/// <summary>
	/// Hides every animated part and clears the debris and card-wait flags, so a panel that is
	/// shown again starts from an empty state before the new chain runs.
	/// </summary>
	private void InitUI ()
	{
		goGrabCostGroup.SetActive(false);

		for (int i = 0; i < awardCtrlArray.Length; i++) {
			awardCtrlArray [i].gameObject.SetActive(false);
		}

		for (int i = 0; i < cardArray.Length; i++) {
			awardCtrlArray [i].CancelInvoke();
		}

		withoutCardObj.gameObject.SetActive(true);
		winCardObj.gameObject.SetActive(false);
		heroGoShow.gameObject.SetActive (false);
		winTitleAnimation.gameObject.SetActive(false);
		loseTitleAnimation.gameObject.SetActive(false);
		awardCtrlAnimation.gameObject.SetActive(false);
		awardGridAnimation.gameObject.SetActive(false);
		starAnimation.gameObject.SetActive(false);
		backBtnAnimation.gameObject.SetActive(false);
		refightBtnAnimation.gameObject.SetActive(false);
		cardAnimation.gameObject.SetActive(false);
		enhanceWaysAnimation.gameObject.SetActive(false);
		
		lblPassedPVPCheck.gameObject.SetActive (false);
		pvpVSInfoCtrl.gameObject.SetActive (false);
		pvpReportOBJ.SetActive (false);

		hasGotOrnamentDebris=false;
		hasGotOrnamentDebrisInCard=false;
		waitToShowCards=false;
	}

	public void SetData (GC_Grab_Result_Msg result)
	{
		InitUI ();
		//设置成result，默认没有物品
		battleResult = result;

		// Each status code sets one kind flag, and one code of each pair also counts as a win. For
		// example, 12 sets isWin and isGrab, 13 sets only isGrab, and 36 sets only
		// isPvpReportValidate, which is a loss.
		isWin = battleResult.status == 1 || battleResult.status == 12 || battleResult.status == 21 || battleResult.status == 31 ||
				battleResult.status == 23 || battleResult.status == 33 || battleResult.status == 35 || battleResult.status == 37;
		isArena = battleResult.status == 2 || battleResult.status == 1; 
		isGrab = battleResult.status == 12 || battleResult.status == 13 || battleResult.status == 14 || battleResult.status == 15 || battleResult.status == 11;
        isTower = battleResult.status == 22 || battleResult.status == 21; // 失败（没有回合，10回合结束），成功
        isWorldBoss = battleResult.status == 32 || battleResult.status == 31; // 失败（没有回合，10回合结束），成功
		isPVPValidate = battleResult.status==24 || battleResult.status==23; //校验过的普通pvp都是这个值
        isLimitRecruitHeroValidate = battleResult.status == 33 || battleResult.status == 34; // 限时神将校验
		isPvpReportValidate = battleResult.status == 35 || battleResult.status == 36;
		isArmyBoss = battleResult.status == 37 || battleResult.status == 38;

		if(!isWin)
			BeginnersGuideLogic.BattleFailed(3);

		// A report replay shows neither the win root nor the lose root, only the report root.
		winOBJ.SetActive(isWin && !isPvpReportValidate);
		loseOBJ.SetActive(!isWin && !isPvpReportValidate);
		pvpReportOBJ.SetActive(isPvpReportValidate);

		ShowLoseOrWinTitle ();

		if (!isWin) {
			awardCtrlAnimation.transform.localPosition = new Vector3(0, 7.5f,0);
		}else{
			awardCtrlAnimation.transform.localPosition = new Vector3(0, -39f,0);
		}

		continueObj.SetActive(false);
	}
	private void ShowHeroData(){
		HeroData _data = new HeroData ();
		_data.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (OperationActivityDataCenter.LimitRecruitHeroId, true);
		heroGoShow.SetData (_data, true);
		resultHeroInfo.SetInfo (_data.heroTmpl.heroID);
		heroGoShow.gameObject.SetActive (true);
	}

	private void ShowPVPVSData(){
		pvpVSInfoCtrl.SetData (isWin);
		pvpVSInfoCtrl.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Picks the first animation by battle kind and passes the next step as its callback.
	/// </summary>
	public void ShowLoseOrWinTitle ()
	{
		if(isPvpReportValidate){
			// A report replay shows only the two-player comparison and starts no animation chain.
			ShowPVPVSData ();
			return;
		}

		if (isWin) {
			winTitleAnimation.gameObject.SetActive (true);
			if(isGrab || isArena){
				// Grab and arena wins go: title, then reward icons, then cards, then buttons.
				winTitleAnimation.Play(ShowAwardCtrlArray);
			}else if(isTower){	
				// Tower wins go: title, then stars, then the reward grid, then buttons.
				winTitleAnimation.Play(ShowStarAnimation);
			}else if(isPVPValidate){
				lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckWin");
				lblPassedPVPCheck.gameObject.SetActive (true);
				winTitleAnimation.Play(ShowBackBtn);
			}else if(isLimitRecruitHeroValidate){
				winTitleAnimation.Play(ShowBackBtn);
				ShowHeroData();
			}else if(isArmyBoss){
				winTitleAnimation.Play(ShowBackBtn);
			}else if(isWorldBoss){
				winTitleAnimation.Play(ShowBackBtn);
			}
		} else {
			loseTitleAnimation.gameObject.SetActive (true);
			if (isPVPValidate) {
				lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckLose");
				lblPassedPVPCheck.gameObject.SetActive (true);
				loseTitleAnimation.Play(ShowBackBtn);
			}else if(isLimitRecruitHeroValidate){
				loseTitleAnimation.Play(ShowBackBtn);
			}else{
				// Any loss that is not a check or limited-recruit battle, such as an arena, tower
				// or boss loss, shows its reward icons and then the enhancement suggestions.
				loseTitleAnimation.Play(ShowAwardCtrlArray);
			}
		}
	}
		
	public void ShowStarAnimation ()
	{
		starAnimation.gameObject.SetActive (true);
		// The number of stars shown comes from the tower's current challenge difficulty, and the
		// award grid follows when the stars finish.
		starAnimation.Play (InfiniteTowerDataCenter.challengeDifficulty, ShowAwardGrid);
	}

	public void ShowAwardCtrlArray ()
	{
		continueObj.SetActive(true);
		// One flag per reward slot; only slots filled below stay visible.
		bool[] isShow = new bool[3];

		if (battleResult.rewardsList.Count > 0) {
			List<RewardData> list = battleResult.rewardsList [0].rewardDataList;
			// Only the first reward entry is used, and at most as many rewards as there are icon
			// slots; with five rewards and three slots, rewards 0 to 2 are shown.
			for (int i = 0; i < list.Count && i < awardCtrlArray.Length; i++) {
				RewardData data = list [i];

				// A dropped reward of kind 14 whose id matches the ornament being grabbed marks
				// the target debris as obtained.
				if (isGrab && data.rewardKind == 14 && OrnamentDataCenter.curQiangDuoSPItemVO != null && data.rewardId == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID) 
				{
					//strong站在战斗角度，如果成功且从掠夺直接由掉落获得，一定获得的是要掠夺的洗练石
					hasGotOrnamentDebris = true;
				}

				awardCtrlArray [i].gameObject.SetActive (true);
				awardCtrlArray [i].SetInfo (data.rewardId, data.rewardKind, data.rewardCount);

				isShow[i] = true;
			}

			if(isWin){
				// 关于掠夺洗练石的卡片掉落
				CardTemplateVO cardTmpl = null;
				int cardId = battleResult.rewardsList [0].cardId;
				// A card id of 0 or less means no card reward, so no template is looked up.
				if(cardId > 0) 
				{
					cardTmpl = CardTemplateVODataCenter.GetTemplateVO(cardId, true);
				}
				// A grab card of item type 14 for the target ornament sets a separate flag; both
				// flags later decide the grab scene's argument.
				if(isGrab && cardTmpl != null && cardTmpl.itmeType == 14)
				{
					OrnamentsTemplateVO ornamentTmpl = OrnamentsTemplateVODataCenter.GetTemplateVO(cardTmpl.itmeID, true);
					if(ornamentTmpl != null && OrnamentDataCenter.curQiangDuoSPItemVO != null && 
					   ornamentTmpl.ornamentsID == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID)
					{
						hasGotOrnamentDebrisInCard = true;
					}
				}
			}
		}

		if(OrnamentDataCenter.curQiangDuoSPItemVO!=null){
			// The label text depends only on the direct drop, not on the card flag.
			if (hasGotOrnamentDebris) {
				ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"),
				                                       string.Format("{0}{1}[-]",MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade),StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
			} else {
				ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Not_Get_Suipian"),
				                                       string.Format("{0}{1}[-]",MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade),StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
			}

		}

		for (int i = 0; i < isShow.Length; i++) {
			awardCtrlArray[i].gameObject.SetActive(isShow[i]);
		}

		if(isGrab)
		{
			goGrabCostGroup.SetActive(true);
			grabCost.text = StaticDataCenter.GetConstVO().energyConsumption.ToString();
			ornamenDebrisName.gameObject.SetActive(true);
		}
		else
		{
			goGrabCostGroup.SetActive(false);
			ornamenDebrisName.gameObject.SetActive(false);
		}

		// 统计掉落数量
		int iShowedCount = 0;
		for (int i = 0; i < isShow.Length; i++) {
			if(isShow[i] == true)
			{
				iShowedCount ++;
			}
		}

		//不是胜利，只显示数值
		if (!isWin) {
			// On a loss the icons animate with ShowEnhanceWays as the callback; with no icons the
			// suggestions start at once.
			if (iShowedCount > 0) {
				awardCtrlAnimation.gameObject.SetActive(true);
				awardCtrlAnimation.Play (ShowEnhanceWays,iShowedCount,true);
			} else {
				ShowEnhanceWays();
			}
			return;
		}


		if (isGrab || isArena) {
			if(iShowedCount > 0)
			{
				awardCtrlAnimation.gameObject.SetActive(true);
				// The null callback stops the chain here; waitToShowCards lets OnScreenClicked
				// show the cards on the next click.
				awardCtrlAnimation.Play (null, iShowedCount ,true);
				waitToShowCards = true;
			}
			else
			{
				// With nothing to show, the cards appear without waiting for a click.
				ShowCardList();
			}
		}
	}

	public void ShowEnhanceWays ()
	{
		for(int i=0;i<suggestions.Length;i++){
			suggestions[i].GetAndSetOpenState();
		}
		enhanceWaysAnimation.gameObject.SetActive(true);
		enhanceWaysAnimation.Play (ShowBackBtn, 4,false);
	}

	public void ShowAwardGrid ()
	{
		awardGridAnimation.gameObject.SetActive(true);
		if(battleResult.rewardsList != null && battleResult.rewardsList.Count > 0)
		{
			// The rewards are copied into a new list before being passed to the grid.
			List<RewardData> list = new List<RewardData>();
			foreach (RewardData _reward in battleResult.rewardsList[0].rewardDataList) {
				list.Add(_reward);
			}
			awardGrid.ShowAwards(list);
		}
		awardGridAnimation.Play (ShowBackBtn);
	}
	
	public void ShowCardList ()
	{
		withoutCardObj.SetActive (false);
		winCardObj.gameObject.SetActive (true);
		cardAnimation.gameObject.SetActive (true);

		foreach (OrnamentPickResultCard card in cardArray) {
			card.InitUI ();
			// Each card is told to report a pick through the "OpenCard" handler on this panel,
			// which reaches the private OpenCard.
			card.SetMsgAndHandler (gameObject, "OpenCard");
		}
		// The buttons appear together with the cards, so the player may leave without picking.
		ShowBackBtn ();
		waitToShowCards=false;
	}
	
	public void ShowBackBtn ()
	{
		backBtnAnimation.Play (true);
		ShowRefightBtn();
	}

	public void ShowRefightBtn ()
	{
		refightBtnAnimation.Play (true);
	}
	
	public void OnBtnReplayClicked ()
	{
		LevelManagerPVP.instance.Replay ();
		UIPanelManagerLocal.instance.ClosePanel ("Battle/PVPResultPanel", false);
	}

	public void OnBtnOKClicked ()
	{
		// The shared result is cleared before leaving, so a later open with true finds no result
		// and logs an error.
		PvpDataCenter.pvpBattleResult = null;

		// 胜利，却没有点任何数据
		if (isWin && !isCardOpened && cardAnimation.gameObject.activeSelf) {
			// The integer overload excludes the maximum, so with three cards this picks index 1 or
			// 2.
			int cardIdx = UnityEngine.Random.Range (1, cardArray.Length);
			AutoOpenCard (cardArray [cardIdx]);
			return;
		}

		CloseClick ();

		if(isGrab)
		{
			Main.StartOrnamentScene(true, (hasGotOrnamentDebris || hasGotOrnamentDebrisInCard));
		}
		else if(isArena)
		{
			Main.StartArenaScene ();
		}
		else if(isWorldBoss)
		{
			Main.SetChangeScenePanel ("City/WorldBossUIPanel");
			Main.StartCityScene ();
		}
		else if(isTower)
		{
			Main.StartTowerScene();
		}
		else if(isPVPValidate){
			// Integer division by 100: wave 10005 gives 100 and returns as a tower battle, while
			// wave 20005 gives 200 and returns as a test battle.
			Main.battleType=BattleFieldDataCenter.CurPVPCheckWaveID/100==100 ?BattleType.Tower:BattleType.Test;
			Main.StartLevelMapScene (BattleFieldDataCenter.CurPVPCheckWaveID, BattleFieldDataCenter.CurPVPCheckWaveID,false);
		}
        else if (isLimitRecruitHeroValidate)
        {
            Main.SetChangeScenePanel("City/UILimitRecruitPanel");
            Main.StartCityScene();
        }
		else if (isPvpReportValidate) {
			
			// A replay opened from the competition record returns to that panel and tab, and the
			// flag is cleared; otherwise it returns to the mail panel.
			if(CompetitionDataCenter.isInPvpRecordShow)
			{
				CompetitionDataCenter.isInPvpRecordShow = false;
				Main.SetChangeScenePanel ("Competition/CompetitionPanel", new object[]{CompetitionDataCenter.reviewbackTab});
			}else{
				Main.SetChangeScenePanel ("City/MailPanel");
			}
			Main.StartCityScene ();

		} else if (isArmyBoss) {
			Main.SetChangeScenePanel("Club/ClubWorldBossUIPanel");
			Main.StartClubScene();
		} else {
			Main.StartCityScene ();
		}
	}
	
	public void OnScreenClicked ()
	{
		// Only acts while the icon animation is waiting for a click; ShowCardList clears the wait
		// flag.
		if (isWin && waitToShowCards) {
			ShowCardList();
		}
	}
	
	private void OpenCard (OrnamentPickResultCard card)
	{
		// Coroutines showing card info on every card are stopped before any card is opened.
		foreach(OrnamentPickResultCard item in cardArray)
		{
			item.StopCoroutineToShowCardInfo();
		}

		foreach (OrnamentPickResultCard cardItem in cardArray)
		{
			if (card.index == cardItem.index)
			{
				// The picked card shows the battle's real card id, or id 1 when the result carries
				// none.
				if (this.battleResult.rewardsList != null && 
				    this.battleResult.rewardsList.Count > 0 && battleResult.rewardsList [0].cardId != 0) 
				{
					cardItem.OpenCard (this.battleResult.rewardsList [0].cardId, 0f);
				}
				else
				{
					cardItem.OpenCard (1, 0f);
				}
			}
			else
			{
				// Each card not picked shows a random id weighted by the static data, with a
				// second argument of 1 instead of 0.
				int itemID = StaticDataCenter.GetRandomCardIDByWeight();
				cardItem.OpenCard(itemID, 1);
			}
		}
		
		isCardOpened = true;
	}

	private void AutoOpenCard (OrnamentPickResultCard card)
	{
		OpenCard (card);
		
		// After 1.5 seconds OnBtnOKClicked runs again; isCardOpened is then true, so it goes on to
		// leave the scene.
		Invoke ("OnBtnOKClicked", 1.5f);
	}
}
