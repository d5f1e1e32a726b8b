/*
 * Routes pointer input from screen positions to scene objects through raycasts and SendMessage,
 * with different handling per game state. State is shared through static fields. RaycastGround
 * records clickedGroundPos, which ClickTower and PlayHeroSkill read later. Press records dragObj,
 * which the drag callbacks use until OnDragEnd clears it. dragMsgReceiver gets drag and zoom
 * events, and a selected battle skill takes drags and releases ahead of it. The scene instance
 * only supplies the feedback effect object.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	/// <summary>
	/// Shared by every raycast helper, so each new raycast overwrites the hit from the previous
	/// one.
	/// </summary>
	private static RaycastHit raycastHit = new RaycastHit ();
	private static Vector3 screenPoint = Vector3.zero;

	public GameObject feedBackEffect;
	public static GameObject groundClickListener = null;
	public static GameObject dragMsgReceiver = null;
	public static TowerCtrl clickTower = null;
	public static GameObject dragObj = null;
	public static Vector3 clickedGroundPos = new Vector3 ();
	public static InputManager instance = null;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	public static void OnClick (Vector2 screenPos) {
		// Clicks are ignored while time is paused.
		if ( Time.timeScale == 0 )
			return;

		if ( Main.IsInPveBattle () ) {
			// In battle the ground is hit first so clickedGroundPos is stored before the next
			// raycast overwrites raycastHit; a click that misses the Background layer does nothing
			// at all.
			if ( !RaycastGround( screenPos ) )
				return;
			// While a skill is selected, the click casts it instead of selecting a tower.
			if ( BattleUISkillCtrl.selectedSkillCtrl != null ) {
				BattleUISkillCtrl.selectedSkillCtrl.PlaySkill ();
				return;
			}
			if ( !RaycastTowerAndOther( screenPos ) )
				return;
			ClickTower( raycastHit.collider.gameObject );
		} else if ( Main.IsInCity () ) {
			if ( !RaycastScene( screenPos ) )
				return;
			raycastHit.collider.gameObject.SendMessage( "OnMouseClickEvent", SendMessageOptions.DontRequireReceiver );
		} else if ( Main.IsInClub () ) {
			if ( !RaycastScene( screenPos ) )
				return;
			raycastHit.collider.gameObject.SendMessage( "OnMouseClickEvent", SendMessageOptions.DontRequireReceiver );
		} else if ( Main.IsInWarhighest() ) {
			if ( !RaycastScene( screenPos ) )
				return;
			raycastHit.collider.gameObject.SendMessage( "OnMouseClickEvent", SendMessageOptions.DontRequireReceiver );
		}
	}

	public static void ClickTower (GameObject clickedObject) {
		// If the selected tower is placing its guard point, the click sets that point at the last
		// ground position instead of selecting something else; a refused point in PVE battle shows
		// the wrong-click feedback.
		if ( clickTower != null ) {
			if ( clickTower.isSettingGuardPos ) {
				var ret = clickTower.OnSetGuardPos( clickedGroundPos );
				if ( !ret && Main.curState == GameState.GS_BATTLE_PVE )
					PlayClickWrongEffect( clickedGroundPos );
				return;
			} else {
				clickTower.SelectTower( false );
			}
		}
		// Becomes null when the clicked object has no TowerCtrl, but the object still receives the
		// click message.
		clickTower = clickedObject.GetComponent<TowerCtrl> ();
		clickedObject.SendMessage( "OnMouseClickEvent", SendMessageOptions.DontRequireReceiver );
	}

	public static void PlayClickWrongEffect (Vector3 worldPos) {
		if ( null == instance )
			return;
		// Toggling the object off and on restarts the effect before it is played and moved to the
		// clicked point.
		var ef = instance.feedBackEffect.GetComponent<ParticleSystem> ();
		if ( ef != null ) {
			// 为了再次激活particle animator
			instance.feedBackEffect.SetActive( false );
			instance.feedBackEffect.SetActive( true );

			ef.Play(true);
			instance.feedBackEffect.gameObject.transform.position = worldPos;
		}
		if( Main.curState == GameState.GS_BATTLE_PVE )
			AudioMgr.PlaySound (28);
	}

	public static void OnPress (Vector2 screenPos, bool isDown) {
		// A press-down with a skill selected goes to the skill and skips the scene raycast.
		if ( isDown && BattleUISkillCtrl.selectedSkillCtrl != null ) {
			BattleUISkillCtrl.selectedSkillCtrl.PressSkill ( screenPos );
			// 修复点击时技能图标raycast影响地图的bug
			BattleUISkillCtrl.selectedSkillCtrl.DragSkill( Vector2.zero );
			return;
		}
		if ( !RaycastScene ( screenPos ) )
			return;
		// Press-up also raycasts and replaces dragObj with whatever lies under the pointer.
		dragObj = raycastHit.collider.gameObject;
		dragObj.SendMessage ( "OnPressEvent", isDown, SendMessageOptions.DontRequireReceiver );
	}

	public static void OnDragStart (bool dragSelf = true) {
		if ( dragMsgReceiver != null) {
			// Sent with the default options, so dragMsgReceiver is expected to implement the
			// handler.
			dragMsgReceiver.SendMessage ( "OnDragStartEvent" );
		}
		if ( dragObj != null ) {
			dragObj.SendMessage ( "OnDragStartEvent", SendMessageOptions.DontRequireReceiver );
		}
	}

	public static void OnDrag ( Vector2 delta ) {
		// A selected skill takes drags ahead of dragMsgReceiver, but dragObj still gets the delta
		// in either case.
		if ( BattleUISkillCtrl.selectedSkillCtrl != null ) {
			BattleUISkillCtrl.selectedSkillCtrl.DragSkill ( delta );
		} else if ( dragMsgReceiver != null) {
			dragMsgReceiver.SendMessage ( "OnDragEvent", delta );
		}
		if ( dragObj != null ) {
			dragObj.SendMessage ( "OnDragEvent", delta, SendMessageOptions.DontRequireReceiver );
		}
	}

	public static void OnDragEnd () {
		if ( BattleUISkillCtrl.selectedSkillCtrl != null ) {
			BattleUISkillCtrl.selectedSkillCtrl.PlaySkill ();
		} else if ( dragMsgReceiver != null) {
			dragMsgReceiver.SendMessage ( "OnDragEndEvent" );
		} 
		if ( dragObj != null ) {
			dragObj.SendMessage ( "OnDragEndEvent", SendMessageOptions.DontRequireReceiver );
		}
		// Clearing dragObj stops later drag or drag-out events from reaching the released object.
		dragObj = null;
	}

	public static void OnDragOut () {
		if ( dragObj != null ) {
			dragObj.SendMessage ( "OnDragOutEvent", SendMessageOptions.DontRequireReceiver );
		}
	}

	public static void OnZooming (float delta) {
		if ( dragMsgReceiver != null) {
			dragMsgReceiver.SendMessage ( "OnZooming", delta );
		}
	}

	private static bool RaycastScene (Vector2 screenPos) {
		if ( Camera.main ) {
			screenPoint = screenPos;
			var ray = Camera.main.ScreenPointToRay ( screenPoint );
			return Physics.Raycast( ray, out raycastHit );
		}
		return false;
	}

	private static bool RaycastTowerAndOther (Vector2 screenPos) {
		if ( Camera.main ) {
			screenPoint = screenPos;
			var ray = Camera.main.ScreenPointToRay ( screenPoint );

			// The Tower layer is tested first so a tower wins even when another collider is
			// closer; if no tower is hit, the nearest collider on any layer is used.
			int mask = LayerMask.GetMask("Tower");
			if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, mask))
				return true;

			return Physics.Raycast(ray, out raycastHit);
		}
		return false;
	}

	public static bool RaycastGround (Vector2 screenPos) {
		if ( Camera.main ) {
			screenPoint = screenPos;
			var ray = Camera.main.ScreenPointToRay ( screenPoint );
			int mask = LayerMask.GetMask("Background");
			if ( Physics.Raycast (ray, out raycastHit, float.PositiveInfinity, mask) ) {
				clickedGroundPos = raycastHit.point;
				return true;
			}
		}
		return false;
	}

	public static bool PlayHeroSkill (SkillAIBase skillAI) {
		if ( !LevelManagerBattle.CanCastSkill () )
			return false;
		// Casting needs enough mana, an actor that can cast and is alive, and a skill cooldown
		// that has fully recovered to 1.
		if ( skillAI.skill1.consumeMana > LevelManagerBattle.CurrentMana () || skillAI.myActor.CannotCastSkill () || skillAI.skill1.activeSkillCDPercent < 1 || !skillAI.myActor.IsAlive () )
			return false;
		if ( !DrawCircle.HasSkillCircle () ) {
			return false;
		}

		// Summon skills must target a point inside the road area; otherwise a tip pops up and the
		// wrong-click effect plays at that point.
		if ( !PathfindingCenter.IsPointInRoadArea ( clickedGroundPos ) && skillAI.skill1.IsSummon () ) {
			UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error1"), true, "ffffff");
			PlayClickWrongEffect ( clickedGroundPos );
			return false;
		}
		var ret = skillAI.PlayHeroSkill( clickedGroundPos );
		return ret;
	}
}
