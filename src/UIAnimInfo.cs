/*
 * One step of a UI animation sequence. InitAnim, which UIAnimManager calls before playback, puts
 * the target in the start state for its type, records the start and end values and sets animTime.
 * PlayAnim passes those values to UIAnimCenter, or gives the Animation and PanelPopUp types to a
 * UIAnimCtrl. CallBack marks the step done through isPlayOver, and the manager reads that flag for
 * steps that wait on the previous one.
 */
using UnityEngine;
using System;


/// <summary>
/// UI动画信息
/// </summary>
[Serializable]
public class UIAnimInfo
{
	//--------------
	//序列动画用
	/// <summary>
	/// 等上个动画执行结束后执行
	/// </summary>
	public bool isWaitForLast;

	/// <summary>
	/// 执行前先等待时间
	/// </summary>
	public float delayTime;

	/// <summary>
	/// 动画对象
	/// </summary>
	public Transform transTarget;

	/// <summary>
	/// 类型
	/// </summary>
	public UIAnimType animType;


	//--------------

	/// <summary>
	/// 动画控制
	/// </summary>
	public UIAnimCtrl animCtrl;


	/// <summary>
	/// 动画时间
	/// </summary>
	public float animTime = 1f;

	/// <summary>
	/// 是否循环
	/// </summary>
	public bool isLoop;

	#region fade 用
	/// <summary>
	/// -1 means no value has been captured yet. The setter keeps only the first value, so the
	/// target's original alpha survives replays even though FadeIn leaves the alpha at 0.
	/// </summary>
	private float m_alphaFade = -1;
	public float alphaFade
	{
		get { return m_alphaFade; }
		set
		{
			if (m_alphaFade == -1)
				m_alphaFade = value;
		}
	}
	public UIWidget widget;
	#endregion

	#region PanelPopUp 用
	public UIPanel panel;
	#endregion

	#region animation 用
	/// <summary>
	/// 动画组件
	/// </summary>
	public Animation animation;
	#endregion

	#region 位置需要自动获取
	/// <summary>
	/// The same write-once rule, with (-1,-1,-1) as the unset mark: later InitAnim calls keep the
	/// first captured positions instead of reading a target that has already moved to its start. A
	/// real position equal to the mark counts as unset.
	/// </summary>
	private Vector3 m_constFromPos = Vector3.one * -1f;

	public Vector3 constFromPos
	{
		get { return m_constFromPos; }
		set
		{
			if (m_constFromPos == Vector3.one * -1f)
				m_constFromPos = value;
		}
	}
	private Vector3 m_constToPos = Vector3.one * -1f;
	public Vector3 constToPos
	{
		get { return m_constToPos; }
		set
		{
			if (m_constToPos == Vector3.one * -1f)
				m_constToPos = value;
		}
	}

	#endregion


	/// <summary>
	/// 动画是否播放结束
	/// </summary>
	public bool isPlayOver;

	/// <summary>
	/// x from pos
	/// </summary>
	public Vector3 fromPos;

	/// <summary>
	/// x to pos
	/// </summary>
	public Vector3 toPos;



	/// <summary>
	/// Clearing isPlayOver makes the manager treat the step as pending again.
	/// </summary>
	public void InitAnim()
	{
		isPlayOver = false;
		switch (animType)
		{
			#region 置换动画

			// Example: at (0, 50, 0) the end is (0, 50, 0) and the start is (0, 250, 0); the
			// target moves there at once and waits there until played.
			case UIAnimType.TopIn:
				Vector3 pos = transTarget.localPosition;
				constToPos = pos;
				pos.y += 200;
				constFromPos = pos;
				transTarget.localPosition = constFromPos;
				animTime = 1;
				break;
			case UIAnimType.BottomIn:
				pos = transTarget.localPosition;
				constToPos = pos;
				pos.y -= 200;
				constFromPos = pos;
				transTarget.localPosition = constFromPos;
                animTime = 1;
				break;
			case UIAnimType.LeftIn:
				pos = transTarget.localPosition;
				constToPos = pos;
				pos.x -= 200;
				constFromPos = pos;
				transTarget.localPosition = constFromPos;
				animTime = 1;
				break;
			case UIAnimType.RightIn:
				pos = transTarget.localPosition;
				constToPos = pos;
				pos.x += 200;
				constFromPos = pos;
				transTarget.localPosition = constFromPos;
				animTime = 1;
				break;
			// These types take fromPos and toPos as they were set, not positions read from the
			// target.
			case UIAnimType.PosToPosFlat:
			case UIAnimType.PosToPosElastic:
				transTarget.localPosition = fromPos;
				animTime = 1f;
				break;
			#endregion



			#region 缩放动画
			// Only one axis is zeroed here, but PlayAnim scales every axis from 0.005 to 1.
			case UIAnimType.PopUpWidth0_100:
				Vector3 scalePos = transTarget.localScale;
				scalePos.x = 0;
				transTarget.localScale = scalePos;
				animTime = 0.3f;
				break;
			case UIAnimType.PopUpHeight0_100:
				scalePos = transTarget.localScale;
				scalePos.y = 0;
				transTarget.localScale = scalePos;
				animTime = 0.3f;
				break;
			case UIAnimType.PopUp0_100:
				transTarget.localScale = Vector3.zero;
				animTime = 0.3f;
				break;

			case UIAnimType.PopUp100_120_100:
			case UIAnimType.PopUp100_300:
			case UIAnimType.PopUpBounce:
				transTarget.localScale = Vector3.one;
				animTime = 0.5f;
				break;

			// The target stays inactive until PlayAnim shows it and shrinks it from ten times its
			// size to normal.
			case UIAnimType.BeatIn:
				transTarget.gameObject.SetActive(false);
				animTime = 0.5f;
				break;
			#endregion

			#region 渐变动画

			// A UIWidget is added when the target has none, because the fade works on widget
			// alpha.
			case UIAnimType.FadeIn:
				widget = transTarget.GetComponent<UIWidget>();
				if (widget == null)
				{
					widget = transTarget.gameObject.AddComponent<UIWidget>();
				}
				alphaFade = widget.alpha;
				widget.alpha = 0f;
				animTime = 0.5f;
				break;
			case UIAnimType.FadeOut:
				widget = transTarget.GetComponent<UIWidget>();
				if (widget == null)
				{
					widget = transTarget.gameObject.AddComponent<UIWidget>();
				}
				alphaFade = widget.alpha;
				animTime = 0.5f;
				break;
			case UIAnimType.FadeBreath:
				widget = transTarget.GetComponent<UIWidget>();
				if (widget == null)
				{
					widget = transTarget.gameObject.AddComponent<UIWidget>();
				}
				// The value of the assignment expression is 1 even when alphaFade keeps an earlier
				// value, so the widget always starts fully opaque.
				widget.alpha = alphaFade = 1;
				animTime = 2;
				break;
			#endregion
			// Clips the target with a soft-clipped rect one unit wide and 1500 tall.
			case UIAnimType.PanelPopUp:
				panel = transTarget.GetComponent<UIPanel>();
				if (panel == null)
				{
					panel = transTarget.gameObject.AddComponent<UIPanel>();
				}
				panel.clipping = UIDrawCall.Clipping.SoftClip;
				panel.SetRect(0, 0, 1, 1500);
				animTime = 0.5f;
				break;

			// Only looks up the Animation component; animTime keeps its current value.
			case UIAnimType.Animation:
				
				animation = transTarget.GetComponent<Animation>();
				
				break;
			default:
				break;
		}
	}

	public void PlayAnim() {
		#region	[是否激活]
		// Types such as BeatIn leave the target inactive after InitAnim, so playing always
		// activates it first.
		if (!transTarget.gameObject.activeSelf) {
			transTarget.gameObject.SetActive(true);
		}
		#endregion

		switch (animType) {
			#region 置换动画

			case UIAnimType.LeftIn:
			case UIAnimType.RightIn:
			case UIAnimType.TopIn:
			case UIAnimType.BottomIn:
				// The instance id keys the run in UIAnimCenter, and Clear stops the run by the
				// same id.
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, constFromPos, constToPos, CurveMethod.Pos_EaseOut, animTime, CallBack, isLoop);
				break;
			case UIAnimType.PosToPosFlat:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, fromPos, toPos, CurveMethod.Pos_EaseOut, animTime, CallBack, isLoop);
				break;
			case UIAnimType.PosToPosElastic:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, fromPos, toPos, CurveMethod.Pos_EaseOutElastic, animTime, CallBack, isLoop);
				break;

			#endregion

			#region 缩放动画
			case UIAnimType.PopUpWidth0_100:
			case UIAnimType.PopUpHeight0_100:
			case UIAnimType.PopUp0_100:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 0.005f, Vector3.one, CurveMethod.Scale_Appear, animTime, CallBack, isLoop);
				break;
			case UIAnimType.PopUp100_300:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 3, CurveMethod.Scale_EastOut, animTime, CallBack, isLoop);
				break;
			case UIAnimType.PopUp100_120_100:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one, CurveMethod.Scale_Jump, animTime, CallBack, isLoop);
				break;
			case UIAnimType.PopUpBounce:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one, CurveMethod.Scale_Bounce, animTime, CallBack, isLoop);
				break;

			case UIAnimType.BeatIn:
				transTarget.gameObject.SetActive(true);
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 10, Vector3.one, CurveMethod.Scale_EastIn, animTime, CallBack, isLoop);
				break;
			#endregion

			#region 渐变动画

			case UIAnimType.FadeIn:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, 0f, alphaFade, CurveMethod.Alpha_EaseOut, animTime, CallBack, isLoop);
				break;
			case UIAnimType.FadeOut:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, alphaFade, 0f, CurveMethod.Alpha_Linear, animTime, CallBack, isLoop);
				break;
			case UIAnimType.FadeBreath:
				UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, 0f, alphaFade, CurveMethod.Alpha_Breath, animTime, CallBack, isLoop);
				break;
			#endregion

			case UIAnimType.Animation:
			case UIAnimType.PanelPopUp:
				// These types are run by a UIAnimCtrl on the target, created when missing, which
				// is given this whole info object.
				animCtrl = transTarget.GetComponent<UIAnimCtrl>();
                if (animCtrl == null)
                {
                    animCtrl = transTarget.gameObject.AddComponent<UIAnimCtrl>();
                }
                animCtrl.animInfo = this;
                animCtrl.InitAnim();
				break;
			default:
				break;
		}
	}

    public void Clear()
    {
        if (transTarget != null)
        {
            UIAnimCenter.StopAnim(transTarget.GetInstanceID());
        }
    }

	void CallBack()
	{
		isPlayOver = true;
	}
}
