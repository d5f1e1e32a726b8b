/*
 * Drives the hero action popup that follows a selected tower on screen, with sell,
 * set-guard-position and level-up buttons, and the grid of free heroes for placing on an empty
 * tower. Static entry points read TowerCtrl.selectedTower and the single registered instance. Show
 * or RefreshHeroGrid must run first to store the callbackGo that later receives the
 * OnHeroSellClick and OnItemClick messages. The selected grid item is held in a static field, so
 * only one item shows as selected at a time.
 */
using UnityEngine;

public class BattleOperation : MonoBehaviour
{
	public const float HERO_OPERATION_OFFSET_Y = 123f;

	public GameObject followCam;
	public GameObject heroSell;
	public GameObject heroSetGuardPos;
	public GameObject heroLevelUp;

	UIButton3 btnLevelUp;
	public UILabel labelLevelUp;

	UIFollowMainCam uiFollowCam;
	Animation uiAnimAppear;

	bool canLevelUp;

	public static BattleOperation instance;

	[HideInInspector]
	public UISuperGrid heroGrid;
	public GameObject heroItemPrefab;

	public static UIHeroTowerOnItem selectHeroItem;

	GameObject callbackGo = null;
	int recommendHeroType = 0;

	void Awake()
	{
		instance = this;

		uiFollowCam = followCam.GetComponent<UIFollowMainCam>();
		btnLevelUp = heroLevelUp.GetComponent<UIButton3>();
		uiAnimAppear = GetComponent<Animation>();
	}

	void OnDestroy()
	{
		instance = null;
	}

	public static void Show(GameObject go)
	{
		if (instance == null)
			return;

		if (TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero == null) {
			Debug.LogError("BattleOperation.Show HeroAI = null or HeroAI.TowerCtrl = null.");
			return;
		}
		instance.callbackGo = go;
		instance.ShowOperation(TowerCtrl.selectedTower);
	}

	public void ShowOperation(TowerCtrl tower)
	{
		// The popup is hidden only when the hero is already levelled up, ranged and outside
		// formation, because then the guard, sell and level-up buttons would all be off.
		if (!tower.myHero.isLevelUp || tower.myHero.isMelee || LevelManagerBattle.IsFormation()) {
			heroSetGuardPos.SetActive(tower.myHero.isMelee);
			heroSell.SetActive(LevelManagerBattle.IsFormation());
			if (tower.myHero.isLevelUp) {
				heroLevelUp.SetActive(false);
			} else { 
				// canLevelUp is cached for OnLevelUp. The button is enabled only when the hero can
				// level up and resources cover the cost shown in labelLevelUp.
				canLevelUp = tower.myHero.CanLevelUp();
				btnLevelUp.SetState(canLevelUp && tower.myHero.HasResToLevelUp());
				labelLevelUp.text = tower.myHero.heroTemp.lvupRes.ToString();
				
				heroLevelUp.SetActive(true);
			}

			uiFollowCam.SetFollow(tower.transform, 0, HERO_OPERATION_OFFSET_Y);
			followCam.SetActive(true);

			// Calling Stop before Play restarts the appear animation even if it is still running
			// from an earlier selection.
			uiAnimAppear.Stop();
			uiAnimAppear.Play();
		} else {
			followCam.SetActive(false);
		}
	}

	public static void Hide()
	{
		if (instance == null)
			return;

		instance.followCam.SetActive(false);
	}

	public static void RefreshLevelUp()
	{
		if (instance == null)
			return;

		if (TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero == null)
			return;

		// This only turns the button on, once resources reach the level-up cost. A drop in
		// resources leaves the button's state unchanged here.
		if (LevelManagerBattle.heroRes >= TowerCtrl.selectedTower.myHero.heroTemp.lvupRes)
			instance.btnLevelUp.SetState(true);
	}

	public void OnLevelUp()
	{
		// When canLevelUp is true, a false return from HeroLevelUp is reported as lacking
		// resources and the popup stays open. When it is false, a tip is shown and the popup
		// closes.
		if (canLevelUp) {
			if (LevelManagerBattle.instance.HeroLevelUp())
				followCam.SetActive(false);
			else
				UIPopTipsManager.PopText(StormLocalization.Get("hero_no_enough_resource"),true);
		} else {
			UIPopTipsManager.PopText(StormLocalization.Get("battle_cannot_levelup_tip"),true);
			followCam.SetActive(false);
		}
	}

	public void OnSetGuardPos()
	{
		if (TowerCtrl.selectedTower == null)
			return;

		if (TowerCtrl.selectedTower.TrySetGuardPos())
			followCam.SetActive(false);
	}

	public void OnHeroSell()
	{
		if (TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero == null)
			return;

		followCam.SetActive(false);
		callbackGo.SendMessage("OnHeroSellClick");

	}

	public void OnItemClick(UIHeroTowerOnItem heroItemView)
	{
		SetSelectHeroItem(heroItemView);
		// Placing a hero on an empty tower is refused once the posted-hero count reaches the
		// limit. The selection highlight is still updated before this check.
		if (TowerCtrl.selectedTower.myHero == null && LevelTowerHero.heroCountOnTower >= UIBattlePostedPanel.heroCountLimit) {
			UIPopTipsManager.PopText(StormLocalization.Get("HeroLimitPrompt"),true);
			return;
		}
		callbackGo.SendMessage("OnItemClick", heroItemView);
	}
	
	public void RecommendHero()
	{
		// Resetting first means a missing, occupied or unmarked tower leaves recommendHeroType at
		// 0 and skips SetRecommendHero.
		recommendHeroType = 0;
		if (TowerCtrl.selectedTower == null || TowerCtrl.selectedTower.myHero != null)
			return;
		
		if (TowerCtrl.selectedTower.mark.recommendHeroType == EmRecommendHeroType.None)
			return;

		recommendHeroType = (int)TowerCtrl.selectedTower.mark.recommendHeroType;
		LevelTowerHero.SetRecommendHero(recommendHeroType);
	}

	public static void RefreshHeroGrid(GameObject go, UISuperGrid heroGrid)
	{
		if (instance == null)
			return;

		instance.callbackGo = go;
		instance.RecommendHero();
		ClearSelectHeroItem();
		// The selection is cleared before the list is rebuilt, so no stale item keeps its
		// highlight. Clicks on the new items are routed to this object's OnItemClick.
		heroGrid.SetInfoList<TowerHeroData>(LevelTowerHero.freeHeroList, instance.heroItemPrefab, false, false);
		heroGrid.SetCallBackFunction(instance.gameObject, "OnItemClick", true);
	}
	
	public static void SetSelectHeroItem(UIHeroTowerOnItem heroItemView)
	{
		// Clearing the previous item first keeps at most one item highlighted.
		ClearSelectHeroItem();
		selectHeroItem = heroItemView;
		selectHeroItem.SetSelect(true);
	}


	public static void ClearSelectHeroItem()
	{
		if (selectHeroItem != null) {
			selectHeroItem.SetSelect(false);
			selectHeroItem = null;
		}
	}
}
