/*
 * Shows floating battle text. ShowTips projects a world position through the main camera into the
 * UI camera's space and starts a per-type animation behaviour supplied by BattleTipBehaviorMgr.
 * Tips that overlap are chained into a doubly linked list through tipPrev and tipNext, and
 * appending a tip pushes the earlier ones upward so they stack. The spacing depends on PvE or PvP
 * mode, set by the static Init, and scales with each tip's size. Reset and FlowEnd unlink a tip
 * from both neighbours.
 */
using UnityEngine;
using FengBao_StaticData;

public class BattleTip : MonoBehaviour
{
	int flowType = 0;
	public UILabel tips; //显示文字框
	public BattleTip tipPrev;		//指向前一个浮动提示
	public BattleTip tipNext;		//指向后一个浮动提示
	public int tipIndex;

	public bool canPush;
	public float screenPosX;
	public float screenPosY;

	BattleTipBehaviorBase behavior;

	public float sizeScale;

	public const float SHOW_PVE_INTERVAL_X = 96;
	public const float SHOW_PVE_INTERVAL_Y_TOP = 36;
	public const float SHOW_PVE_INTERVAL_Y_BTM = -18;
	public const float SHOW_PVP_INTERVAL_X = 80;
	public const float SHOW_PVP_INTERVAL_Y_TOP = 20;
	public const float SHOW_PVP_INTERVAL_Y_BTM = -5;

	public const int SHOW_DAMAGE_TYPE_MAX = 1;

	public static int showDamageType = SHOW_DAMAGE_TYPE_MAX;

	static float showIntervalX = 80;
	static float showIntervalTop = 20;
	static float showIntervalBtm = -5;

	/// <summary>
	/// The UI camera is fetched lazily from the panel manager and cached. It is fetched again if
	/// the cached camera has been destroyed, since Unity's == null is then true.
	/// </summary>
	private static Camera _uiCamera;
	public static Camera uiCamera{
		get{
			if (_uiCamera == null) {
				_uiCamera = UIPanelManagerLocal.instance.GetUICamera();
			}
			return _uiCamera;
		}
	}

	void OnDestroy()
	{
		behavior = null;
		Reset();
	}

	public static void Init()
	{
		if (Main.IsInPveBattle())
		{
			showIntervalX = SHOW_PVE_INTERVAL_X;
			showIntervalTop = SHOW_PVE_INTERVAL_Y_TOP;
			showIntervalBtm = SHOW_PVE_INTERVAL_Y_BTM;
		} else
		{
			showIntervalX = SHOW_PVP_INTERVAL_X;
			showIntervalTop = SHOW_PVP_INTERVAL_Y_TOP;
			showIntervalBtm = SHOW_PVP_INTERVAL_Y_BTM;
		}
	}

	void Update()
	{
		// Unscaled time keeps tips animating while Time.timeScale slows or pauses the game.
		if (flowType > 0 && behavior != null)
			behavior.Update(Time.unscaledDeltaTime);
		
	}

	/// <summary>
	/// Returns true when this tip can be pushed and lies inside a box around the other tip:
	/// ±showIntervalX wide and from showIntervalBtm to showIntervalTop tall, all scaled by
	/// sizeScale. In PvP at size 1, an offset of (30, 10) is inside, since 30 &lt; 80 and -5 &lt;
	/// 10 &lt; 20.
	/// </summary>
	public bool InPushRange(BattleTip tip)
	{
		if (canPush && screenPosX > tip.screenPosX - showIntervalX * sizeScale && 
		    screenPosX < tip.screenPosX + showIntervalX * sizeScale &&
		    screenPosY > tip.screenPosY + showIntervalBtm * sizeScale && 
		    screenPosY < tip.screenPosY + showIntervalTop * sizeScale)
		    return true;
		return false;
	}

	static int tipCounter = 0;
	public void SetTipPrev(BattleTip tip)
	{
		// Walks to the tail of the given tip's chain, so this tip is always appended after the
		// last one.
		if (tip.tipNext != null)
		{
			SetTipPrev(tip.tipNext);
			return;
		}

		// Resets the shared counter that PushTipPrev uses to cap how far one push cascades.
		tipCounter = 0;
		tipPrev = tip;

		// Any tip that previously followed this one is detached before relinking.
		if (tipNext != null)
		{
			tipNext.tipPrev = null;
			tipNext = null;
		}

		if (tipPrev != null)
		{
			tipPrev.tipNext = this;
			// Each earlier tip is placed one interval above the tip after it. In PvE at size 1, if
			// the new tip is at y 100, the previous tip moves to 136 and the one before that to
			// 172.
			tipPrev.PushTipPrev(transform.localPosition);
		}
	}

	public string PushErrorString(string err)
	{
		if (tipPrev != null)
		{
			err += tipPrev.tipIndex + "-";
		} else
			err += "0-";
		err += tipIndex;
		if (tipNext != null)
		{
			err += "-" + tipNext.tipIndex + "|";
		} else
			err += "-0|";

		return err;
	}

	public void PushTipPrev(Vector3 pos)
	{
		tipCounter++;
		// Caps one cascade at 25 tips. tipCounter is static and is reset only in SetTipPrev.
		if (tipCounter > 25)
		{
			return;
		}

		// The tip keeps its own x and z. Only y is taken from the later tip plus showIntervalTop
		// times sizeScale.
		pos.x = transform.localPosition.x;
		pos.z = transform.localPosition.z;
		pos.y = pos.y + showIntervalTop * sizeScale;
		transform.localPosition = pos;
		if (tipPrev != null)
		{
			tipPrev.PushTipPrev(pos);
		}
	}

	public void ShowTips(Vector3 actorPos, battleTipsType type, string text, UIFont font, Color color, float size = 1.0f)
	{
		if (font != null)
			tips.bitmapFont = font;
		
		// Every type except Grave animates with the Breathe behaviour. Grave tips get no
		// behaviour.
		flowType = (int)BattleTipBehaviorType.Breathe;
		tips.color = color;
		sizeScale = size;
		tips.text = text;
		if (type == battleTipsType.Grave)
		{
			flowType = 0;
		} 
		tips.transform.localScale = Vector3.one * sizeScale;

		ShowTips (actorPos);
	}

	public void ShowTips(Vector3 actorPos)
	{
		Vector3 cameraPos = Camera.main.WorldToScreenPoint(actorPos);
		Vector3 uiPos = uiCamera.ScreenToWorldPoint(cameraPos);
		// Keeps the parent's depth so the tip stays on the UI plane after conversion.
		uiPos.z = transform.parent.transform.position.z;
		transform.position = uiPos;
		// These are stored in local space, the space InPushRange compares in.
		screenPosX = transform.localPosition.x;
		screenPosY = transform.localPosition.y;

		if (flowType > 0)
		{
			// Reuses the current behaviour object when its type matches, instead of creating a new
			// one on each show.
			if (behavior == null || behavior.type != flowType)
				behavior = BattleTipBehaviorMgr.GetBehaviour(flowType);
			behavior.Init(this);
		} else {
			behavior = null;
			transform.localScale = Vector3.one;
		}

		gameObject.SetActive(true);
	}

	public void Reset()
	{
		if (tipPrev != null)
		{
			tipPrev.tipNext = null;
			tipPrev = null;
		}

		if (tipNext != null)
		{
			tipNext.tipPrev = null;
			tipNext = null;
		}
	}

	public void FlowEnd()
	{
		flowType = 0;
		Reset();

		gameObject.SetActive(false);
	}

	public void SetAlpha(float a)
	{
		tips.alpha = a;
	}
}

public class BattleTipBehaviorMgr : MonoBehaviour
{
	private static BattleTipBehaviorMgr instance;


	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Returns null when no manager is registered or for type 0. Otherwise it returns a new
	/// behaviour object on each call.
	/// </summary>
	public static BattleTipBehaviorBase GetBehaviour(int flowType)
	{
		if (instance == null || flowType == 0)
			return null;

		switch ((BattleTipBehaviorType)flowType) {
		
		case BattleTipBehaviorType.BlowOut:
			return new BattleTipBlowOutBehavior(flowType);
		case BattleTipBehaviorType.Combo:
				return new BattleTipComboBehavior(flowType);
		// Any type not listed gets the breathe behaviour.
		default:
			return new BattleTipBreatheBehavior(flowType);
		}
	}
}

/// <summary>
/// Base class for tip animations. It holds the type that ShowTips checks before reusing a
/// behaviour, and the tip it drives. Init is called on each show and Update each frame with
/// unscaled delta time; both do nothing here.
/// </summary>
[System.Serializable]
public class BattleTipBehaviorBase
{
	public int type;
	public BattleTip	tipCtrl;
	public Transform	tipTransfrom;
	public float tipTimer;

	public BattleTipBehaviorBase(int t)
	{
		type = t;
	}

	public virtual void Init(BattleTip _tip)
	{	}

	public virtual void Update(float deltaTime)
	{	}
}
