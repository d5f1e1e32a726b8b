/*
 * Keeps a global UI singleton. Its static helpers do nothing when no instance exists, and they
 * drive the click particle effect, the flower object and the download pause toggle. The broadcast
 * root is created the first time it is asked for.
 */
using UnityEngine;

public class UIPanelManagerGlobal : UIPanelManagerBase 
{
	public static UIPanelManagerGlobal instance = null;

	[HideInInspector]
	public GameObject systemBroadCactRoot;

	public GameObject flowerGo;
	
	public ForceInputCtrl forceInputCtrl;
	public UIParticleEffect clickPS;
	
	public  UILabel lblTestDown;
	public GameObject goTestDown;
	
	public GameObject showDetailBtn;
	
	private void Awake()
	{
		instance = this;
			forceInputCtrl.SetInstance(forceInputCtrl);
		this.goTestDown.SetActive(false);
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
	
	public static void Release()
	{
		if (instance != null) {
			instance.ReleasePanelMap();
		}
	}
	
	public Transform GetSystemBroadCastRoot ()
	{
		// Parented under this manager and reused on later calls.
		if (systemBroadCactRoot == null) {
			systemBroadCactRoot = new GameObject();
			systemBroadCactRoot.transform.parent = transform;
			systemBroadCactRoot.name = "SystemBroadCactRoot";	
		}
		return systemBroadCactRoot.transform;
	}
	
	public static void Click (Vector3 pos)
	{
		if (instance == null || instance.clickPS == null) {
			return;//点击图标已经关闭
		}
		
		// Clicks during a pause show no effect.
		if(Main.isPause){
			return;
		}
		
		instance.clickPS.transform.position = pos;
		instance.clickPS.Play();
	}
	
	public static void ClearClickEffect()
	{
		if (instance == null || instance.clickPS == null) {
			return;
		}
		
		instance.clickPS.Clear();
	}
	
		
	public  static void ShowFlower()
	{
		if (instance == null) {
			return;
		}
		instance.flowerGo.SetActive(true);
	}
	
	public  static void HideFlower()
	{
		if (instance == null) {
			return;
		}
		instance.flowerGo.SetActive(false);
	}
	
	/// <summary>
	/// False when there is no instance. activeSelf reads only the object's own flag, not its
	/// parents'.
	/// </summary>
	public static bool isFlower{
		get{
			if (instance == null) {
				return false;
			}	
			return instance.flowerGo.activeSelf;
		}
	}
	
	/// <summary>
	/// Stop and Resume switch the effect object off and on, while ClearClickEffect only clears its
	/// particles.
	/// </summary>
	public static void StopClickEffect()
	{
		if (instance == null || instance.clickPS == null) {
			return;
		}
		instance.clickPS.gameObject.SetActive(false);
	}
	
	public static void ResumeClickEffect()
	{
		if (instance == null || instance.clickPS == null) {
			return;
		}
		instance.clickPS.gameObject.SetActive(true);
	}
	
	public void ClickDownload()
	{
		if(DownloadCondition.instance!=null){
			// The label shows the action the next click takes: "GO ON" while stopped, "PAUSE"
			// while running.
			DownloadCondition.instance.isStopDownload = !DownloadCondition.instance.isStopDownload;
			if(this.lblTestDown!=null){
				if(DownloadCondition.instance.isStopDownload){
					this.lblTestDown.text = "GO ON";
				}else{
					this.lblTestDown.text = "PAUSE";
				}
			}
		}
	}
	
	public void ClickShowDetail()
	{
	}
	
}
