/*
 * Marker for an enemy entrance. It plays a breathing animation while enabled, points an arrow at
 * the entrance through pointToCam, and fills a sprite with the remaining cooldown fraction.
 * Clicking it asks the battle manager to spawn enemies at the pointed world position.
 */
using UnityEngine;

public class UIMonsterSpawnCtrl : MonoBehaviour
{
	public const float BREATH_DURATION = 1f;

	public Transform transBreath;

	public Transform transArrow;

	public UISprite sprSpwanEnemyCD;

	public UILabel labelSpawnTime;

	public UIPointToMainCam pointToCam;

	public int entranceID = -1;

	private void OnEnable()
	{
		// The instance ID keys the animation, so OnDisable stops only this marker's animation.
		UIAnimCenter.StartAnim(GetInstanceID(), transBreath, CurveMethod.Scale_Breath, 1f, null, false);
	}

	private void OnDisable()
	{
		UIAnimCenter.StopAnim(GetInstanceID());
	}

	public UIMonsterSpawnCtrl Clone()
	{
		GameObject gameObject = Object.Instantiate(base.gameObject);
		gameObject.transform.parent = base.transform.parent;
		// Scale is reset after reparenting because assigning parent keeps the object's world
		// scale.
		gameObject.transform.localScale = Vector3.one;
		return gameObject.GetComponentInChildren<UIMonsterSpawnCtrl>(true);
	}

	public void SetEntrance(PathEntranceMark mark)
	{
		entranceID = mark.id;
		pointToCam.SetPoint(mark.transform, 70f, 70f, transArrow);
		// Time 0 with duration 1 shows the marker with a full fill.
		ShowSpawnCD(0, 1);
	}

	private void OnClick()
	{
		if (LevelManagerBattle.instance != null)
		{
			LevelManagerBattle.instance.SpawnEnemyClicked(pointToCam.GetWorldPos());
		}
	}

	public bool ShowSpawnCD(int time, int duration)
	{
		// Only time greater than duration hides the marker. Time equal to duration still shows it
		// with a fill of 0.
		if (time > duration)
		{
			sprSpwanEnemyCD.fillAmount = 0f;
			base.gameObject.SetActive(false);
			return false;
		}
		if (!base.gameObject.activeInHierarchy)
		{
			base.gameObject.SetActive(true);
		}
		// Remaining fraction: time 2 with duration 5 gives 3/5 = 0.6.
		sprSpwanEnemyCD.fillAmount = (float)(duration - time) * 1f / (float)duration;
		return true;
	}
}
