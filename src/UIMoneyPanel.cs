/*
 * Runs a singleton money bar that shows silver, diamond and one optional third currency. ShowMoney
 * initialises the three UIMoneyCtrl children and places the bar above a target panel, and
 * HideMoney resets them. Each effect method plays a particle effect. Its completion callback then
 * activates four coin objects and starts one coroutine per coin, which moves the coin to the local
 * origin in 20 steps, hides it and parks it at a random x. Every static entry point returns
 * quietly when there is no instance.
 */
using UnityEngine;
using System.Collections;

public class UIMoneyPanel : MonoBehaviour
{
	/// <summary>
	/// 相对位置深度
	/// </summary>
	public const int DEPTH_BEYOND = 8;
	/// <summary>
	/// 铜钱货币控件
	/// </summary>
	public UIMoneyCtrl silverCtrl;
	public UIMoneyCtrl diamondCtrl;
	public UIMoneyCtrl thirdCtrl;
	public UIParticleEffect yuanBaoEffect;
	public UIParticleEffect yinLiangEffect;
	public GameObject[] yuanbaoMoveGo;
	public GameObject[] yinliangMoveGo;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy.
	/// </summary>
	public static UIMoneyPanel instance;
	private UIPanel _panel;
	
	private void Awake()
	{
		instance = this;
		// The bar starts hidden until a panel calls ShowMoney.
		HideMoney();
	}

	private void OnDestroy()
	{
		instance = null;
	}
	/// <summary>
	/// 获取带有UIPanel的对象
	/// </summary>
	/// <value>The panel.</value>
	public UIPanel panel
	{
		get
		{
			// Looked up on first access and cached after that.
			if (_panel == null) _panel = GetComponent<UIPanel>();
			return _panel;
		}
	}

	/// <summary>
	/// 显示金币和元宝的面板
	/// </summary>
	public static void ShowMoney(UIPanelCtrlBase targetPanel, EItemType thirdType = EItemType.None)
	{
		if (instance == null) return;
		instance.silverCtrl.InitMoney(EItemType.Silver);
		instance.diamondCtrl.InitMoney(EItemType.Diamond);
		if (thirdType == EItemType.None)
		{
			instance.thirdCtrl.Reset();
		}
		else
		{
			instance.thirdCtrl.InitMoney(thirdType);
		}
		// Keeps the bar DEPTH_BEYOND above the target. A target at depth 10 puts the bar at 18.
		instance.panel.depth = targetPanel.panel.depth + DEPTH_BEYOND;
	}

	/// <summary>
	/// //隐藏金币和元宝的面板
	/// </summary>
	public static void HideMoney()
	{
		if (instance == null) return;
		instance.silverCtrl.Reset();
		instance.diamondCtrl.Reset();
		instance.thirdCtrl.Reset();
	}
	/// <summary>
	/// 播放元宝扣除特效
	/// 1、播放特效
	/// 2、特效播放完，4个元宝依次移动
	/// </summary>
	public static void PlayYuanBaoEffect()
	{
		if (instance == null)
		{
			return;
		}
		instance.yuanBaoEffect.Play(1f, instance.PlayYuanBaoMoveEffect);
	}
	/// <summary>
	/// 播放银币增加特效
	/// 1、播放特效
	/// 2、特效播放完，4个银币依次移动
	/// </summary>
	public static void PlayYinLiangEffect()
	{
		if (instance == null)
		{
			return ;
		}
		instance.yinLiangEffect.Play(1f, instance.PlayYinLiangMoveEffect);
	}
	/// <summary>
	/// 元宝开始移动
	/// </summary>
	private void PlayYuanBaoMoveEffect()
	{
		if (instance == null || instance.yuanbaoMoveGo == null)
		{
			return;
		}
		// Expects at least four entries in yuanbaoMoveGo.
		for (int i = 0; i < 4; i++)
		{
			instance.yuanbaoMoveGo[i].SetActive(true);
			instance.StartCoroutine(instance.MoveYuanBao(instance.yuanbaoMoveGo[i].transform, i,-300,42));
		}
	}

	/// <summary>
	/// 银币开始移动
	/// </summary>
	private void PlayYinLiangMoveEffect()
	{
		if (instance == null || instance.yinliangMoveGo == null)
		{
			return;
		}
		for (int i = 0; i < 4; i++)
		{
			instance.yinliangMoveGo[i].SetActive(true);
			instance.StartCoroutine(instance.MoveYuanBao(instance.yinliangMoveGo[i].transform, i,-450,-150));
		}
	}

	IEnumerator MoveYuanBao(Transform tran,int index,int start,int end)
	{
		// Per-step offset that brings the coin to local (0,0) in 20 steps. Starting from x = -200,
		// dx is 10.
		float dx = -tran.transform.localPosition.x / 20;
		float dy = -tran.transform.localPosition.y / 20;
		for (int i = 0; i < 20; i++)
		{
			// Each coin waits its own interval between steps, from 0.04 to 0.07 seconds, so the
			// four spread out as they move.
			if (index == 0)
			{
				yield return new WaitForSeconds(0.04f);
			}
			else if (index == 1)
			{
				yield return new WaitForSeconds(0.06f);
			}
			else if (index == 2)
			{
				yield return new WaitForSeconds(0.05f);
			}
			else if (index == 3)
			{
				yield return new WaitForSeconds(0.07f);
			}
			tran.transform.localPosition = new Vector3(tran.transform.localPosition.x + dx, tran.transform.localPosition.y + dy, 0);
			if (i == 5)
			{
				yuanBaoEffect.Stop(false);
			}
		}
		yield return new WaitForSeconds(0.15f);
		tran.gameObject.SetActive(false);
		// Parks the coin at y -565 and a random integer x in [start, end) for the next run.
		int rx = UnityEngine.Random.Range(start, end);
		tran.transform.localPosition = new Vector3(rx,-565, 0);
		StopCoroutine(MoveYuanBao(tran,index,start,end));
	}
}
