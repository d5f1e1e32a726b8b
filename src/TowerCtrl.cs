/*
 * Controls one tower slot on the map: its base visual (locked, normal or hidden), the hero placed
 * in it, selection, indicators and a saved guard position. Awake reads the id from TowerMark and
 * calls InitTower, which picks the visual from the id and unlock level and then refreshes the
 * indicators. The static selectedTower holds the tower currently selected. SelectTower updates it
 * along with the hero highlight, the battle selection UI and the range circle. UpdateTowerShow
 * switches the no-hero flag and the two level-up indicators on or off. Guard positions for melee
 * heroes are stored in PlayerPrefs under keys built from the level and tower ids.
 */
using System;
using UnityEngine;

public class TowerCtrl : MonoBehaviour
{
	/// <summary>
	/// Resources paths for the locked base, the normal base and the empty-slot flag prefabs.
	/// </summary>
	public const string TOWER_LOCK = "TowerLockState";

	public const string TOWER_BASE = "TowerNormalState";

	public const string TOWER_FLAG = "TowerNoHero";

	/// <summary>
	/// The first indicator shows when the hero can level up; the second shows when it has the
	/// resources but CanLevelUp is false.
	/// </summary>
	public const string EFFECT_LEVELUP = "Effect/scene_levelup";

	public const string EFFECT_LEVELUPN = "Effect/scene_levelupn";

	public int towerID;

	public TowerMark mark;

	private EffectData heroFlagEffect;

	private EffectData noHeroSelectEffect;

	/// <summary>
	/// Handle returned by DrawCircle and passed back to HideTowerCircle; 0 after hiding.
	/// </summary>
	private int drawCircleId;

	private GameObject towerBase;

	private GameObject towerFlag;

	private GameObject towerLevelUp;

	private GameObject towerLevelUpN;

	public HeroAI myHero;

	public int unlockLevel;

	/// <summary>
	/// True when locked or hidden; PlayNoHeroEffect does nothing while it is set.
	/// </summary>
	public bool isLockOrHide;

	public bool isSettingGuardPos;

	/// <summary>
	/// Cache for LoadGuardPos: zero x and z mean it has not been loaded.
	/// </summary>
	private Vector3 guardPos = Vector3.zero;

	public static Color[] TOWER_COLOR_A = new Color[]
	{
		new Color(0.29411766f, 0.29411766f, 0.29411766f, 0.16862746f),
		new Color(0.011764706f, 0.49411765f, 0.07450981f, 0.17254902f),
		new Color(0.023529412f, 0.09411765f, 0.8235294f, 0.32156864f),
		new Color(0.5294118f, 0.07450981f, 0.6039216f, 0.21568628f),
		new Color(1f, 0.31764707f, 0f, 0.25490198f),
		new Color(0.45490196f, 0f, 0f, 0.18431373f)
	};

	public static Color[] TOWER_COLOR_B = new Color[]
	{
		new Color(0.39607844f, 0.39607844f, 0.39607844f, 0.24313726f),
		new Color(0.011764706f, 0.31764707f, 0.011764706f, 0.05490196f),
		new Color(0.047058824f, 0.44705883f, 0.78039217f, 0.101960786f),
		new Color(0.34117648f, 0.16078432f, 0.39215687f, 0.11764706f),
		new Color(0.29411766f, 0.1254902f, 0.08627451f, 0.19607843f),
		new Color(0.4627451f, 0.18431373f, 0.18431373f, 0.14509805f)
	};

	/// <summary>
	/// Seconds HideHeroFlagDelay waits before closing the guard flag effect.
	/// </summary>
	public static float HeroFlagShowTime = 1f;

	/// <summary>
	/// Shared by all towers. OnDestroy on any tower sets it to null.
	/// </summary>
	public static TowerCtrl selectedTower = null;

	private void Awake()
	{
		// Needs a TowerMark on the same object, which supplies the id.
		this.mark = base.GetComponent<TowerMark>();
		this.towerID = this.mark.id;
		base.name = string.Concat(new object[]
		{
			this.towerID,
			" ",
			"No Hero"
		});
		this.InitTower();
	}

	private void OnDestroy()
	{
		TowerCtrl.selectedTower = null;
	}

	/// <summary>
	/// A negative id hides the slot, and an unlockLevel above 0 shows it as locked.
	/// </summary>
	public void InitTower()
	{
		if (this.towerID < 0)
		{
			this.HideTowerMark();
		}
		else
		{
			this.unlockLevel = StaticDataCenter.IsTowerLocked(this.towerID);
			if (this.unlockLevel > 0)
			{
				this.ShowLockTowerMark();
			}
			else
			{
				this.ShowTowerMark();
			}
		}
		this.UpdateTowerShow();
	}

	private void CreateLevelUp()
	{
	}

	public void ShowLockTowerMark()
	{
		this.isLockOrHide = true;
		// towerBase is created from whichever prefab is asked for first and is then reused by both
		// the lock and the normal show methods.
		if (this.towerBase == null)
		{
			GameObject original = Resources.Load("TowerLockState") as GameObject;
			this.towerBase = (UnityEngine.Object.Instantiate(original) as GameObject);
		}
		this.towerBase.transform.parent = base.gameObject.transform;
		this.towerBase.transform.localPosition = Vector3.zero;
		this.towerBase.layer = base.gameObject.layer;
		this.towerBase.SetActive(true);
		// The BoxCollider is on only in the normal state and off when locked or hidden.
		base.GetComponent<BoxCollider>().enabled = false;
		if (this.towerLevelUp != null)
		{
			this.towerLevelUp.SetActive(false);
		}
	}

	public void ShowTowerMark()
	{
		this.isLockOrHide = false;
		if (this.towerBase == null)
		{
			GameObject original = Resources.Load("TowerNormalState") as GameObject;
			this.towerBase = (UnityEngine.Object.Instantiate(original) as GameObject);
		}
		this.towerBase.transform.parent = base.gameObject.transform;
		this.towerBase.transform.localPosition = Vector3.zero;
		this.towerBase.layer = base.gameObject.layer;
		this.towerBase.SetActive(true);
		base.GetComponent<BoxCollider>().enabled = true;
		if (this.towerLevelUp != null)
		{
			this.towerLevelUp.SetActive(false);
		}
		this.ShowTowerGrade();
	}

	public void ShowTowerGrade()
	{
		// Turns the hero's grade into a 0 to 5 index: grade 1 gives 0, grade 7 is clamped to 5,
		// and no hero gives 0.
		int num = 0;
		if (this.myHero != null)
		{
			num = this.myHero.heroTemp.grade;
		}
		num--;
		if (num < 0)
		{
			num = 0;
		}
		if (num > 5)
		{
			num = 5;
		}
	}

	public void HideTowerMark()
	{
		this.isLockOrHide = true;
		if (this.towerBase != null)
		{
			this.towerBase.SetActive(false);
		}
		base.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Null is ignored. Only the reference is stored; ResourceLoaded later renames the tower and
	/// redraws its circle.
	/// </summary>
	public void SendHero(HeroAI heroAI)
	{
		if (heroAI == null)
		{
			return;
		}
		this.myHero = heroAI;
	}

	/// <summary>
	/// Resets the name, hides the circle if this tower is selected, and refreshes the indicators.
	/// </summary>
	public void RemoveHero()
	{
		this.myHero = null;
		base.name = string.Concat(new object[]
		{
			this.towerID,
			" ",
			"No Hero"
		});
		if (TowerCtrl.selectedTower == this)
		{
			this.HideThisCirCle();
		}
		this.ShowTowerGrade();
		this.UpdateTowerShow();
	}

	private void SelectTowerInBattle()
	{
		LevelManagerBattle.instance.OpenSelectTower(base.transform.position, this);
		if (this.myHero != null)
		{
			this.DrawThisCircle();
		}
		else
		{
			this.UpdateTowerShow();
		}
	}

	private void UnselectTowerInBattle()
	{
		LevelManagerBattle.instance.HideSelectTower(this);
		if (this.myHero != null)
		{
			this.HideThisCirCle();
		}
	}

	public void OnMouseClickEvent()
	{
		this.SelectTower(true);
	}

	public static void ClearSelectTower()
	{
		if (TowerCtrl.selectedTower != null)
		{
			TowerCtrl.selectedTower.SelectTower(false);
		}
	}

	/// <summary>
	/// Deselecting always ends guard-position mode, but clears the static selection and the hero
	/// highlight only if this tower is the selected one. Both paths end by refreshing the
	/// indicators.
	/// </summary>
	public void SelectTower(bool sel)
	{
		if (sel)
		{
			TowerCtrl.selectedTower = this;
			if (TowerCtrl.selectedTower.myHero != null)
			{
				TowerCtrl.selectedTower.myHero.ShowSelect();
			}
			if (LevelManagerBattle.instance != null)
			{
				this.SelectTowerInBattle();
			}
			this.UpdateTowerShow();
		}
		else
		{
			this.isSettingGuardPos = false;
			if (TowerCtrl.selectedTower == this)
			{
				if (TowerCtrl.selectedTower.myHero != null)
				{
					TowerCtrl.selectedTower.myHero.HideSelect();
				}
				TowerCtrl.selectedTower = null;
			}
			if (LevelManagerBattle.instance != null)
			{
				this.UnselectTowerInBattle();
			}
			this.UpdateTowerShow();
		}
	}

	public void UpdateTowerShow()
	{
		// The no-hero flag needs a valid id, no hero and LevelTowerHero.canSendInHero; the extra
		// selection effect shows only while this tower is selected.
		if (this.towerID >= 0 && this.myHero == null && LevelTowerHero.canSendInHero)
		{
			this.PlayNoHeroEffect(TowerCtrl.selectedTower == this);
		}
		else
		{
			this.StopNoHeroEffect();
		}
		bool flag = false;
		bool flag2 = false;
		if (this.myHero != null && this.myHero.HasResToLevelUp())
		{
			if (this.myHero.CanLevelUp())
			{
				flag = true;
			}
			else
			{
				flag2 = true;
			}
		}
		if (flag)
		{
			if (this.towerLevelUp == null)
			{
				this.towerLevelUp = this.LoadResource("Effect/scene_levelup");
			}
			if (this.towerLevelUp != null)
			{
				this.towerLevelUp.SetActive(true);
			}
		}
		else if (this.towerLevelUp != null && this.towerLevelUp.activeInHierarchy)
		{
			this.towerLevelUp.SetActive(false);
		}
		if (flag2)
		{
			if (this.towerLevelUpN == null)
			{
				this.towerLevelUpN = this.LoadResource("Effect/scene_levelupn");
			}
			if (this.towerLevelUpN != null)
			{
				this.towerLevelUpN.SetActive(true);
			}
		}
		else if (this.towerLevelUpN != null && this.towerLevelUpN.activeInHierarchy)
		{
			this.towerLevelUpN.SetActive(false);
		}
	}

	/// <summary>
	/// Returns null when the prefab does not load; otherwise the instance is parented here at local
	/// origin with unit scale.
	/// </summary>
	private GameObject LoadResource(string prefabName)
	{
		GameObject gameObject = Resources.Load(prefabName) as GameObject;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject) as GameObject;
			gameObject2.transform.parent = base.transform;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.transform.localPosition = Vector3.zero;
			return gameObject2;
		}
		return null;
	}

	public void PlayNoHeroEffect(bool isSel)
	{
		if (this.isLockOrHide)
		{
			return;
		}
		// The flag object is made once and reused. The selection effect is started only when none
		// is held, so repeated calls do not stack copies.
		if (this.towerFlag == null)
		{
			GameObject original = Resources.Load("TowerNoHero") as GameObject;
			this.towerFlag = (UnityEngine.Object.Instantiate(original) as GameObject);
			this.towerFlag.transform.parent = base.gameObject.transform;
			this.towerFlag.transform.localPosition = Vector3.zero;
			this.towerFlag.layer = base.gameObject.layer;
		}
		this.towerFlag.SetActive(true);
		if (isSel)
		{
			if (this.noHeroSelectEffect == null)
			{
				this.noHeroSelectEffect = EffectController.PlayEffectRelease(70062, base.transform.position);
			}
		}
		else
		{
			this.StopNoHereSelectEffect();
		}
	}

	private void StopNoHereSelectEffect()
	{
		if (this.noHeroSelectEffect != null)
		{
			this.noHeroSelectEffect.Stop();
			this.noHeroSelectEffect = null;
		}
	}

	public void StopNoHeroEffect()
	{
		if (this.towerFlag == null)
		{
			return;
		}
		this.towerFlag.SetActive(false);
		this.StopNoHereSelectEffect();
	}

	private void DrawThisCircle()
	{
		if (this.myHero != null)
		{
			// Melee heroes show their mobile radius and ranged heroes their attack range.
			if (this.myHero.isMelee)
			{
				this.drawCircleId = DrawCircle.DrawTowerCircleMelee(base.transform, (int)this.myHero.actorInfo.mobile, base.transform.position);
			}
			else
			{
				this.drawCircleId = DrawCircle.DrawTowerCircle(base.transform, (int)this.myHero.actorInfo.range, base.transform.position);
			}
		}
	}

	private void HideThisCirCle()
	{
		DrawCircle.HideTowerCircle(this.drawCircleId);
		this.drawCircleId = 0;
		// Hiding the circle also closes the guard flag effect.
		this.CloseHeroFlag();
	}

	/// <summary>
	/// Only a melee hero turns guard mode on. The current flag is returned, so it can still be true
	/// from an earlier call.
	/// </summary>
	public bool TrySetGuardPos()
	{
		if (this.myHero != null && this.myHero.isMelee)
		{
			this.isSettingGuardPos = true;
		}
		return this.isSettingGuardPos;
	}

	/// <summary>
	/// Deselects first, which also clears guard mode, and flattens y to 0. The position is saved
	/// and flagged only if the hero accepts it. Requires myHero to be non-null.
	/// </summary>
	public bool OnSetGuardPos(Vector3 position)
	{
		this.SelectTower(false);
		position.y = 0f;
		if (this.myHero.SetAssemblePos(position, false))
		{
			this.SaveGuardPos(position);
			this.PlayHeroFlag();
			return true;
		}
		return false;
	}

	public void SaveGuardPos(Vector3 position)
	{
		// Only x and z are stored, under keys made from the level and tower ids, for example
		// GuardX-3-5 and GuardZ-3-5 for level 3, tower 5.
		PlayerPrefs.SetFloat(string.Concat(new object[]
		{
			"GuardX-",
			Main.levelID,
			"-",
			this.towerID
		}), position.x);
		PlayerPrefs.SetFloat(string.Concat(new object[]
		{
			"GuardZ-",
			Main.levelID,
			"-",
			this.towerID
		}), position.z);
	}

	public Vector3 LoadGuardPos()
	{
		// Loads once and then serves the cache. The default is the mark's point, or this tower's
		// position when there is no mark, and saved values override x and z. A guard position at
		// exactly x 0 and z 0 reads as unloaded, so it is looked up again on each call.
		if (this.guardPos.x == 0f && this.guardPos.z == 0f)
		{
			if (this.mark == null)
			{
				this.guardPos = base.transform.position;
			}
			else
			{
				this.guardPos = this.mark.point.position;
			}
			this.guardPos.x = PlayerPrefs.GetFloat(string.Concat(new object[]
			{
				"GuardX-",
				Main.levelID,
				"-",
				this.towerID
			}), this.guardPos.x);
			this.guardPos.z = PlayerPrefs.GetFloat(string.Concat(new object[]
			{
				"GuardZ-",
				Main.levelID,
				"-",
				this.towerID
			}), this.guardPos.z);
			this.guardPos.y = 0f;
		}
		return this.guardPos;
	}

	/// <summary>
	/// Runs once the hero exists: names the tower after the hero's resource and redraws the circle
	/// if this tower is selected.
	/// </summary>
	public void ResourceLoaded()
	{
		if (this.myHero == null)
		{
			return;
		}
		base.name = this.towerID + " " + this.myHero.resName;
		this.ShowTowerGrade();
		if (TowerCtrl.selectedTower == this)
		{
			this.DrawThisCircle();
		}
	}

	public void PlayHeroFlag()
	{
		if (this.myHero == null)
		{
			return;
		}
		// Any earlier flag is closed first, so only one exists; only melee heroes get a flag,
		// placed at their guardPosition.
		this.CloseHeroFlag();
		Vector3 guardPosition = this.myHero.guardPosition;
		if (this.myHero.isMelee)
		{
			this.heroFlagEffect = EffectController.PlayEffectRelease(70063, guardPosition);
		}
	}

	public void HideHeroFlagDelay()
	{
		if (this.heroFlagEffect != null)
		{
			// The delayed close is scheduled by method name. CloseHeroFlag cancels any pending
			// call, so closing early leaves no stale invoke behind.
			base.Invoke("CloseHeroFlag", TowerCtrl.HeroFlagShowTime);
		}
	}

	private void CloseHeroFlag()
	{
		if (this.heroFlagEffect != null)
		{
			base.CancelInvoke("CloseHeroFlag");
			this.heroFlagEffect.Stop();
			this.heroFlagEffect = null;
		}
	}
}
