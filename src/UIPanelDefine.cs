/// <summary>
/// Defines the string keys that name the game's UI panels. Each value is a folder-relative prefab
/// path. UIPanelManagerBase.LoadPanel appends the value to PathPanelPrefab for Resources.Load, or
/// passes it bare to the asset bundle loader. The same string then becomes the panel's _panelID key
/// in panelMap and in the open-panel stack. Several of these keys also index the function-gate
/// tables in UIPanelManagerBase, so one constant drives loading, caching, stack lookup and unlock
/// checks together.
/// </summary>
public class UIPanelDefine {
	/// <summary>
	/// Prefix used only on the Resources path. For HeroPanel, LoadPanel loads
	/// "PanelPrefab/City/HeroPanel", while the asset bundle loaders receive the bare
	/// "City/HeroPanel". The trailing slash is needed because the join is plain string
	/// concatenation.
	/// </summary>
	public const string PathPanelPrefab = "PanelPrefab/";

	/// <summary>
	/// Only the value is loaded and stored as _panelID; the constant name never reaches the loader.
	/// Changing a value must match where the prefab actually lives, and two constants with the same
	/// value would share one cached panel.
	/// </summary>
	public const string TreasureRewardPanel = "City/TreasureRewardPanel";
	public const string MainCityPanel = "City/MainCityUIPanel";
	public const string SceneUIPanelCity = "City/SceneUIPanelCity";
	public const string StrengthEnergyBuyPanel = "City/StrengthEnergyBuyPanel";
	public const string HeroPanel = "City/HeroPanel";
	public const string HeroInfoPanel = "City/HeroInfoPanel";
	/// <summary>
	/// Its value points into the Global folder although its neighbours use City. The folder prefix
	/// only locates the prefab: which loader LoadPanel picks depends on Main.IsInBattle and
	/// Main.IsInCity, not on this prefix.
	/// </summary>
	public const string HeroAttributePanel = "Global/HeroAttributePanel";
	public const string HeroDetailedAttributePanel = "City/HeroDetailedAttributePanel";
	public const string UIHeroComposePanel = "City/HeroComposeUIPanel";
	public const string HeroChooseEquimentPanel = "City/HeroChooseEquimentPanel";
	public const string HeroAdvanceSuccessPanel = "City/HeroAdvanceSuccessPanel";
	public const string HeroUpgradeSuccessPanel = "City/HeroUpgradeSuccessPanel";
	public const string FormationPanel = "City/FormationPanel";
	public const string FormationOthersPanel = "City/FormationOthersPanel";
	public const string ChooseHeroToFormationPanel = "City/ChooseHeroToFormationPanel";
	public const string EquipmentStrengthenMaster = "City/EquipmentStrengthenMaster";
	public const string UIFateTriggerPanel = "City/UIFateTriggerPanel";

	/// <summary>
	/// BagPanel is gated by function ID 2 in panel_function_map. OpenPanel therefore returns null
	/// and shows the unlock notice until RoleDataCenter reports that function opened.
	/// OpenPanelIndependent skips this check.
	/// </summary>
	public const string BagPanel = "City/UIBagPanel";
	/// <summary>
	/// Gated by function ID 4 in panel_function_map.
	/// </summary>
	public const string TASKPANEL = "City/TaskPanel";
	public const string BagBatchUse = "City/BagBatchUse";
	public const string BagMulSell = "City/BagMulSell";
	public const string UIFbLevelPanel = "City/UIFbLevelPanel";
	public const string FbWaveDetailPanel = "City/FbWaveDetailPanel";
	public const string FbSpecialWaveDetailUIpanel = "City/FbSpecialWaveDetailUIpanel";
	public const string FbSaoDangResultpanel = "City/FbSaoDangResultpanel";
	public const string FbStarAwardUIpanel = "City/FbStarAwardUIpanel";
	public const string FbResetUIPanel = "City/FbResetUIPanel";
	public const string FbChallengeUIpanel = "City/FbChallengeUIpanel";
	/// <summary>
	/// Gated by function ID 14; UIOrnamentPickPanel on the next line is gated by ID 13, and its
	/// value drops the "UI" prefix of its name.
	/// </summary>
	public const string OrnamentBagPanel = "City/OrnamentBagPanel";
	public const string UIOrnamentPickPanel = "City/OrnamentPickPanel";
	public const string OrnamentQiangDuoResultpanel = "City/OrnamentQiangDuoResultpanel";
	public const string OrnamentStrengthAndRefiningPanel = "City/OrnamentStrengthAndRefiningPanel";
	public const string MaterialOriginPanel = "City/MaterialOriginPanel";

	/// <summary>
	/// Gated by function ID 3; the preview and result panels below have no gate entry and always
	/// pass IsPanelFunctionOpen.
	/// </summary>
	public const string RecruitPanel = "City/RecruitUIpanel";
	public const string RecruitPreviewPanel = "City/RecruitPreviewUIpanel";
	public const string RecruitResultPanel = "City/RecruitResultUIpanel";
	public const string MailPanel = "City/MailPanel";
	public const string CombineShopPanel = "City/CombineShopPanel";
	public const string ArenaPanel = "City/ArenaPanel";
	public const string ArenaLineUpPanel = "City/ArenaLineUpPanel";
	public const string ArenaRankUpPanel = "City/ArenaRankUpPanel";
	public const string ArenaShop = "City/ArenaShop";
	public const string ShopMulBuy = "City/ShopMulBuy";
	public const string ArenaRankingPanel = "City/ArenaRankingPanel";
	/// <summary>
	/// The value is "City/RoleOwnHeroPanel". ClubMemberDetailInfoPanel uses the different value
	/// "Club/ClubRoleOwnHeroPanel", so the two are separate prefabs with separate panelMap entries.
	/// </summary>
	public const string RankingOwnHeroPanel = "City/RoleOwnHeroPanel";
	public const string ArenaGoInHigherArenaPanel = "City/ArenaGoInHigherArenaPanel";
	public const string ArenaChallenge5TimesResultpanel = "City/ArenaChallenge5TimesResultpanel";

	public const string DailyInstance = "City/DailyInstance";
	public const string DailyInstanceChoice = "City/DailyInstanceChoice";
	public const string DailyBuyChallege = "City/UIDailyBuyChallege";
	public const string InfiniteTowerPanel = "City/InfiniteTowerPanel";
	public const string InfiniteTowerChooseDifficultyPanel = "City/InfiniteTowerChooseDifficultyPanel";
	public const string InfiniteTowerAwardsPreviewPanel = "City/InfiniteTowerAwardsPreviewPanel";
	public const string ClimbRankingPanel = "City/ClimbRankingPanel";
	public const string WorldBossUIPanel = "City/WorldBossUIPanel";
	public const string TreasureUIPanel = "City/TreasureUIPanel";

	public const string UIRetrievePanel = "City/RetrievePanel";
	public const string UIRetrieveResultPanel = "City/UIRetrieveResultPanel";

	public const string UIEquipListPanel = "City/EquipListPanel";
	public const string EquipEnhanceAndRefiningPanel = "City/EquipEnhanceAndRefiningPanel";

	public const string UITotalRankPanel = "City/TotalRankingPanel";
	public const string ImpressPanel = "City/ImpressPanel";

	public const string SignInPanel = "City/SignInPanel";
	public const string BettingPanel = "City/BettingPanel";

	public const string UITotalShop = "City/TotalShop";
	//宠物相关
	public const string PetPanel = "City/PetPanel";
	public const string PetUnrealPanel = "City/PetUnrealPanel";
	public const string PetUpSuccessPanel = "City/PetUpSuccessPanel";
	public const string ChooseBeastSoulPanel = "City/ChooseBeastSoulPanel";
	public const string CompoundBeastSoulPanel = "City/CompoundBeastSoulPanel";
	public const string BeastSoulDetailPanel = "City/BeastSoulDetailPanel";
	public const string RoleGodBeastDetailPanel = "City/RoleGodBeastDetailPanel";

	//充值相关
	public const string UIGrowthFundPanel = "City/GrowthFundPanel";
	public const string UIGrowthFundResultPanel = "City/GrowthFundResultPanel";
	public const string UIRechargePanel = "City/RechargePanel";
	public const string UIFirstRechargePanel = "City/FirstChargePanel";
	public const string UIMonthCardPanel = "City/MonthCardPanel";

	public const string OpenNewFunctionPanel = "City/OpenNewFunctionPanel";
	public const string GetNewHaremHeroPanel = "City/GetNewHaremHeroPanel";

	public const string HeroSkillBook = "City/HeroSkillBook";
	public const string CharacterDetailsInfoPanel = "City/CharacterDetailsInfoPanel";

	public const string LevelUpNotePanel = "City/LevelUpNotepanel";
	public const string ActivityPanel = "City/ActivityPanel";
	public const string CDKPanel = "City/CDKPanel";
	public const string ChangeIconPanel = "City/ChangeIconPanel";
	public const string OperationActivityPanel = "City/OperationActivity";
	public const string OperationDayDetail = "City/OperationDayDetail";
	public const string OperationActiviyMulBuy = "City/OperationActiviyMulBuy";
	public const string UIAdPanel = "City/AdPanel";
    /// <summary>
    /// Gated by function ID 38; UIGameSetting two lines down loads "City/SetUpPanel" and is gated
    /// by ID 17.
    /// </summary>
    public const string UIDailyTaskPanel = "City/DailyTaskPanel";
    public const string DailyTaskBoxAwardPanel = "City/DailyTaskBoxAwardPanel";
    public const string UIGameSetting = "City/SetUpPanel";
	public const string StrengthRaisePanel = "City/StrengthRaise";

	//公会
	public const string ClubAddUIPanel = "City/ClubAddUIPanel";	
	public const string ClubCreateUIPanel = "City/ClubCreateUIPanel";
	public const string UITeamPanel = "City/TeamPanel";
	public const string UseHornPanel = "City/UseHornPanel";
	public const string LimitRecruitPanel = "City/UILimitRecruitPanel";
	public const string UIOpenFunctionPanel = "City/OpenFunctionPanel";
	public const string InviteActivePanel = "City/InviteActivePanel";
	public const string UIShareFundPanel = "City/ShareFundPanel";
	public const string UIShareJumpPanel = "City/ShareJumpPanel";

	public const string CompetitiveEntranceUIpanel = "City/CompetitiveEntranceUIpanel";
	public const string WarHighestRankingPanel = "City/WarHighestRankingPanel";
	public const string TalkPanel = "City/UITalkPanel";
	public const string UILogPromptPanel = "City/UILogPromptPanel";

	/// <summary>
	/// Battle-folder panels are not tied to the battle loader. With isLoadUIFromAssetBundle on
	/// while Main.IsInCity() is true, "Battle/UIBattlePanel" goes to
	/// AssetBundleLoader.LoadMainCityUIPanel, because LoadPanel chooses by game state.
	/// </summary>
	public const string BattlePanel = "Battle/UIBattlePanel";
	public const string UIBattlePostedPanel = "Battle/UIBattlePostedPanel";


	public const string TalkTips = "Battle/TalkTips";
	public const string BloodPackage = "Battle/BloodPackage";

	public const string PVPResultPanel = "Battle/PVPResultPanel";
	public const string WorldBossResultPanel = "Battle/WorldBossResultPanel";

	public const string FbJieSuanUIpanel = "Battle/FbJieSuanUIpanel";
	public const string UIBattlePausePanel = "Battle/UIBattlePausePanel";
	public const string UIBattleTutorialPanel = "Battle/UIBattleTutorialPanel";

	public const string FbEmptyTowerTip = "Battle/EmptyTowerTip";
	public const string MonsterTutorial = "Battle/MonsterTutorial";

	public const string BubbleDialoguePanel = "Battle/BubbleDialoguePanel";
	public const string BubblingPanel = "Battle/BubblingPanel";
	public const string UIScreenEffectPanel = "Battle/UIScreenEffectPanel";

	public const string PvpPanel = "Battle/PvpPanel";
	public const string PvpPanelStart = "Battle/PvpPanelStart";

	public const string MassPVPPanel = "Battle/UIMassPVPPanel";
	public const string MassPvpPostPanel = "Battle/UIMassPvpPostPanel";


	public const string UIDailyResultPanel = "Battle/DailyResultPanel";

	public const string ClubFbResultPanel = "Battle/ClubFbResultPanel";

	//登录界面
	public const string UILoginBgPanel = "Login/UILoginBgPanel";
	public const string UILoginServerPanel = "Login/UILoginServerPanel";

	public const string ChooseLoginTypePanel = "Login/ChooseLoginTypePanel";
	public const string ChooseServerPanel = "Login/ChooseServerPanel";
	public const string ProtectNoticePanel = "Login/ProtectNoticePanel";
	public const string UserAgreenmentPanel = "Login/UserAgreenmentPanel";
	public const string UILoginAndRegistpanel = "Login/LoginAndRegistpanel";
	public const string UIFindPasswordpanel = "Login/FindPasswordpanel";
	public const string UIBindAccountRegistpanel = "Login/BindAccountRegistpanel";
	public const string UISplashPanel = "Login/UISplashPanel";


	public const string UIMoneyTipsPanel = "Global/UIMoneyTipsPanel";
	public const string UILogPanel = "Global/UILogPanel";
	public const string UIReconnectPanel = "Global/ReconnectPanel";
	public const string UIGameExit = "Global/GameExitPanel";
	public const string UILuckyValueHintPanel = "Global/UILuckyValueHintPanel";
	public const string UIRegistAccountNoticePanel = "Global/GuestRegistNotice";
	public const string CommonRewardPanel = "Global/CommonRewardPanel";
	public const string OrnamentDetailPanel = "Global/OrnamentDetailPanel";
	public const string PlayIntroVideoPanel = "Global/PlayIntroVideoPanel";
	public const string UIHelpPanel = "Global/UIHelpPanel";
	public const string ITEMPOPTIPS = "Global/ItemDetailTipsPanel";
	public const string UICommonTips = "Global/UICommonTipsPanel";
	public const string UIEquipDetailPanel = "Global/EquipDetailPanel";
	public const string UIPlayerHornPanel = "Global/UIPlayerHornPanel";
	public const string UISystemHornPanel = "Global/UISystemHornPanel";



	public const string UICombineHornPanel = "Global/UICombineHornPanel";
	public const string RenamePanel = "Global/RenamePanel";

	public const string BeginnersGuidePanel = "Global/BeginnersGuidePanel";
	public const string DialoguePanel = "Global/DialoguePanel";
	/// <summary>
	/// Listed among Global entries, but this value and the next point into the Battle folder.
	/// </summary>
	public const string WakeUpInPalacePanel = "Battle/WakeUpInPalacePanel";
	public const string ZhangFeiVSLvBuPanel = "Battle/ZhangFeiVSLvBuPanel";

	public const string ForceInputCtrl = "Global/ForceInputCtrl";
	public const string Announcement = "Global/Announcement";
	public const string UIBindAccountPanel = "Global/GuestBindNoticeInGame";

	public const string StorytellingPanel = "Global/StorytellingPanel"; 

	public const string UICommonlyFragmentPanel = "Global/UICommonlyFragmentPanel";
	public const string UIUpdateVersionPanel = "Global/UIUpdateVersionPanel";

	//公会
	public const string ClubMainUIPanel = "Club/ClubMainUIPanel";
	public const string SceneUIPanelClub = "Club/SceneUIPanelClub";

	public const string ClubDetailInfoPanel = "Club/ClubDetailInfoPanel";
	public const string ClubInfoPanel = "Club/ClubInfoPanel";
	public const string ClubNamePanel = "Club/ClubNamePanel";
	public const string ClubJoinSettingPanel = "Club/ClubJoinSettingPanel";
	public const string ClubInputNoticePanel = "Club/ClubInputNoticePanel";
	/// <summary>
	/// ShakeDicePanel is gated twice. OpenPanel checks the role table, where it shares ID 47 with
	/// five other club panels. IsClubPanelFunctionOpen checks club function ID 10, but OpenPanel
	/// does not call it.
	/// </summary>
	public const string ShakeDicePanel = "Club/ShakeDicePanel";
	public const string ShakeDiceShopPanel = "Club/ShakeDiceShopPanel";
	public const string ClubContributePanel = "Club/Clubcontribution";
	public const string ClubBoxRewardPanel = "Club/ClubBoxRewardPanel";
	public const string UIClubShopPanel = "Club/ClubShop";
	public const string ClubMemberDetailInfoPanel = "Club/ClubRoleOwnHeroPanel";
	public const string ClubRedPacket = "Club/ClubRedPacket";
	public const string ClubRedPacketSendChoosePanel = "Club/ClubRedPacketSendChoosePanel";
	public const string ClubRPPickRankListPanel = "Club/ClubRPPickRankListPanel";
	public const string ClubRPPickTotalRankPanel = "Club/ClubRPPickTotalRankPanel";
	public const string ClubRPSendTotalRankPanel = "Club/ClubRPSendTotalRankPanel";
	public const string ClubFBSelectedLevelPanel = "Club/ClubFBSelectedLevelPanel";
	public const string ClubFbEntrancePanel = "Club/ClubFbEntrancePanel";
	public const string ClubFbPVPPanel = "Club/ClubFbPVPPanel";
	public const string ClubFbPvpLineUpPanel = "Club/ClubFbPvpLineUpPanel";
	public const string ClubFbHelpHeroPanel = "Club/ClubFbHelpHeroPanel";
	public const string ClubFBRankPanel = "Club/ClubFBRankPanel";

	//战神赛
	public const string WarHighestPVEPanel = "WarHighest/WarHighestPveUIpanel";
	public const string WarHighestChoosePanel = "WarHighest/WarHighestChoosePanel";

	//跨服天梯
	public const string CompetitionSignUpPanel = "Competition/CompetitionSignUpPanel";
	public const string CompetitionPanel = "Competition/CompetitionPanel";
	public const string CompetitionHeroUpPanel = "Competition/CompetitionHeroUpPanel";
	public const string CompetitionBetPanel = "Competition/CompetitionBetPanel";
	public const string CompetitionRankingPanel = "Competition/CompetitionRankingPanel";
	public const string CompetitionShop = "Competition/CompetitionShop";
	public const string CompetitionBetChooseType = "Competition/CompetitionBetChooseType";
	public const string CompetitionBuffPanel = "Competition/CompetitionbuffPanel";

	//王军战
	public const string ArmyBossUIPanel = "Club/ClubWorldBossUIPanel";
	public const string ArmyBossDistributeItemPanel = "Club/ClubBossPropsPanel";
	public const string ArmyBossSendItemPanel = "Club/ClubBossSendItemPanel";

	public const string ClubAssignTheTreasurePanel = "Club/ClubAssignTheTreasurePanel";
	/// <summary>
	/// These red-packet values share a base prefab name with different suffixes; each is a distinct
	/// prefab and a distinct panelMap key.
	/// </summary>
	public const string UIGetRedPacketPanel = "City/UIRedPacketOpenPanel";
	public const string UIRedPacketDetailPanel = "City/UIRedPacketResultPanel";
	public const string UIGetCashRedPacketPanel = "City/UIRedPacketOpenPanel_cash";
	public const string UIGetLevelCashRedPacketPanel = "City/UIRedPacketOpenPanel_spokesperson";

	public const string UIHaremPanel = "Harem/HaremPanel";
	public const string UIHaremSinglePanel = "Harem/HaremSinglePanel";
	public const string UIHaremSleepActivityPanel = "Harem/HaremSleepActivityPanel";
	public const string UIHaremGameTouchPanel = "Harem/UIHaremGameTouchPanel";
	public const string UIAdvActivityPanel = "City/AdvActivityPanel";

	public const string UIRedPacket_star = "City/UIRedPacket_star";
	public const string UIRedPacket_backmoney = "City/UIRedPacket_backmoney";
}
