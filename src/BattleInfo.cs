/*
 * Keeps the battle HUD labels (end-point hearts, hero resources, wave text) in sync through static
 * Refresh calls that do nothing until an instance has registered itself in Awake. It also sends
 * coin balls toward the resource label. When a ball lands, its stored value is added to resources
 * and the tower display is refreshed.
 */
using UnityEngine;

public class BattleInfo : MonoBehaviour
{
	public UILabel labelEndPointHp;
	public UILabel labelResources;
	public UILabel labelWaveNumber;

	public FlyBallManager flyBallManager;

	private bool inited = false;

	public static BattleInfo instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public static void Init()
	{
		RefreshHp();
		RefreshRes();
		RefreshWave();
	}

	public static void RefreshHp()
	{
		if (instance != null)
			instance.labelEndPointHp.text = string.Format("{0}/{1}", EndPointAI.heart, EndPointAI.maxHeart);
	}

	public static void RefreshRes()
	{
		if (instance != null)
			instance.labelResources.text = LevelManagerBattle.heroRes.ToString();
	}

	public static void RefreshWave()
	{
		// The wave text also needs the level manager instance, which may not exist yet.
		if (instance != null && LevelManagerBattle.instance != null)
			instance.labelWaveNumber.text = LevelManagerBattle.instance.waveSpawn.GetWaveInfo();
	}

	public void ShowMoneyBall(Vector3 posFrom, int value)
	{
		// The fly-ball manager is set up lazily on the first ball, so its hit callback and target
		// label are registered once per instance.
		if (!inited) {
			inited = true;
			flyBallManager.Init(OnFlyBallHit, labelResources);
		}

		flyBallManager.ShowFlyBall(posFrom, value);
	}

	public void OnFlyBallHit(FlyBallCtrl ctrl)
	{
		LevelManagerBattle.instance.ChangeRes(ctrl.storeValue);
		LevelManagerBattle.instance.RefreshTowerShow();
	}
}
