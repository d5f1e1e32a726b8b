//======================================================
// 功能说明：游戏中所有UI的基类
//======================================================
using System;
using UnityEngine;

/// <summary>
/// Base for UI panel controllers. A UIPanelManagerBase held in uimgr drives the FromManager
/// methods, which toggle activity, the money bar and guide mount points, and call the protected _On
/// hooks that subclasses override.
/// </summary>
public class UIPanelCtrlBase : MonoBehaviour
{  	
    #region 成员变量
	[HideInInspector]
	public string _panelID;			//ui的ID
	public bool isFullscreen = false;		//是否需要全屏显示
	public bool showMoney = false;
	public EItemType moneyType = EItemType.VIRTUAL_MONEY;
	/// <summary>
	/// Opening and the editor gizmo pass both set panel depth to _nLayer * 10, so layer 3 gives
	/// depth 30.
	/// </summary>
	public int _nLayer = 1;					//ui自己所在的层级，也是绘制的layer，必须在具体的ui的类中覆盖(ViewConfig里配置的才是正确的)
	public Transform closeAnim;				//关闭动画所需要的脚本/panel
	public UISprite blackBackground;		// 全屏背景，大小100%显示所需
    
    
    [HideInInspector]
    public UIPanelManagerBase uimgr = null;
    public GuideMountPointCtrl[] guideMountPointArray = null;// 新手引导挂载点组件数组


    /// <summary>
    /// Looks the UIPanel up on first access and caches it; if there is none, the field stays null
    /// and the lookup repeats on each access.
    /// </summary>
    public UIPanel panel { get { if (_panel == null) { _panel = gameObject.GetComponent<UIPanel>(); } return _panel; } }
    
    private UIPanel _panel = null;
    
    [HideInInspector]
    public bool isUIActive { get { return MUtils.IsActive(transform); } }

    
    public UIAnimManager animMgr { get { if (_animMgr == null) { _animMgr = gameObject.GetComponent<UIAnimManager>(); } return _animMgr; } }
    private UIAnimManager _animMgr = null;

    #endregion

    /// <summary>
    /// Closing within this many frames of opening only logs a warning; the close still goes ahead.
    /// </summary>
    const int CLOSE_WARNING_FRAME_COUNT = 3;

    #region  public functions

    void Awake()
    {
        if(blackBackground != null)
        {           // 全屏背景原始尺寸，删除后全屏背景会通过参考分辨率、宽高比缩放。
            blackBackground.width = 3000;
            blackBackground.height = 2000;
        }
    }

    /// <summary>
    /// Runs only where gizmos are drawn. It logs an error when more than one controller sits on
    /// this object and keeps panel depth in step with _nLayer.
    /// </summary>
    void OnDrawGizmos()
    {
        UIPanelCtrlBase[] components = gameObject.GetComponents<UIPanelCtrlBase>();
    
        if (components.Length > 1)
        {
            Debug.LogError(String.Format("there is {0} UIPanelCtrlBase inherted class on gameobject [{1}]", components.Length, gameObject.name));
        }

        panel.depth = _nLayer * 10;
    }

    /// <summary>
    /// Set while the close animation runs, so repeated clicks don't start it again; ClosePanel
    /// clears it.
    /// </summary>
    bool isCloseAnimPlaying = false;
    public virtual void CloseClick()
    {
        if (this.closeAnim != null)
        {
			if (!this.isCloseAnimPlaying) {
				this.isCloseAnimPlaying = true;
				// ClosePanel is handed to the animation as its delegate instead of being called
				// here, so the manager close waits on the animation center.
				UIAnimCenter.StartAnim(this.GetInstanceID(), this.closeAnim, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f, new VoidDelegate(this.ClosePanel), false);	
			}
        }
        else
        {
            ClosePanel();
        }
    }

    /// <summary>
    /// Resetting closeAnim to scale one undoes any shrink the close animation left, so a reopened
    /// panel shows at full size.
    /// </summary>
    void ClosePanel()
    {
        uimgr.ClosePanel(_panelID);
        if (this.closeAnim != null)
		{
			this.closeAnim.localScale = Vector3.one;
			this.isCloseAnimPlaying = false;
		}
        SendPanelCloseMsgToRedPointManager();
    }

    /// <summary>
    /// 直接释放一个UI
    /// </summary>
    public void Release()
    {
		// Runs the hide and close hooks plus ClearLogicRef. Unlike the FromManager path, it
		// neither deactivates the transform nor removes the panel from the manager map.
		this.CheckHideMoney ();
        OnFastHide();
        _OnPause();
        _OnClose();
        ClearLogicRef();
    }

    /// <summary>
    /// Last frame in which a close counts as too fast: opening at frame 100 stores 103, so a close
    /// in frames 100 to 103 logs a warning.
    /// </summary>
    int closeWarningFrameCount = 0;
    public void OpenPanelFromManager(params object[] obj)
    {
        // 打开前必须先将GameObject激活
        if (!gameObject.activeInHierarchy) { gameObject.SetActive(true); }
        UIPanel panel = gameObject.GetComponent<UIPanel>();
        if (panel != null) { panel.depth = _nLayer * 10; }

        closeWarningFrameCount = Time.frameCount + CLOSE_WARNING_FRAME_COUNT;

        MUtils.SetActive(this.transform, true);

        // _OnOpen runs before ShowPanelFromManager, so the subclass has its arguments before
        // _OnResume, the money bar and animMgr.Play.
        _OnOpen(obj);

        ShowPanelFromManager();
    }

    public void ShowPanelFromManager()
    {
        // 重新显示时，将transform激活.. 
        if (!MUtils.IsActive(this.transform))
        {
            MUtils.SetActive(this.transform, true);
        }
        _OnResume();
		this.CheckShowMoney();

        // animMgr is null when the object has no UIAnimManager, and then nothing plays.
        if (animMgr  != null)
        {
            animMgr.Play();
        }

        OnFastShow();
    }

    public void ClosePanelFromManager(bool isDestroy = false)
    {
        if (closeWarningFrameCount >= Time.frameCount)
        {
            Debug.LogWarning("Close panel too fast since opening panel: " + _panelID);
        }
        // Hiding runs first, so _OnPause comes before _OnClose. With isDestroy the panel also
        // drops logic references, leaves the manager map and triggers
        // Resources.UnloadUnusedAssets.
        HidePanelFromManager();
        _OnClose();
        if (isDestroy)
        {
            ClearLogicRef();
            uimgr.RemovePanelFromMap(this);
            Resources.UnloadUnusedAssets();
            
        }
    }

    public void HidePanelFromManager()
    {
        // This is also the first step of ClosePanelFromManager; the money bar is hidden only when
        // showMoney is set.
        MUtils.SetActive(this.transform, false);
		this.CheckHideMoney();
        OnFastHide();
        _OnPause();
    }
    #endregion

    private void CheckShowMoney()
	{
		// ShowMoney receives this panel and its moneyType, while HideMoney takes no panel
		// argument.
		if (this.showMoney) {
			UIMoneyPanel.ShowMoney (this, this.moneyType);
		}
	}
	
	private void CheckHideMoney()
	{
		if (this.showMoney) {
			UIMoneyPanel.HideMoney();
		}
	}

	#region 设置引导挂载点状态
    public void OnFastHide()
    {
        // Each guide mount point is told about the hide; a null array skips the loop.
        if (guideMountPointArray != null)
        {
            foreach (var item in guideMountPointArray)
            {
                item.OnFastHide();
            }
        }
    }

    public void OnFastShow()
    {
        if (guideMountPointArray != null)
        {
            foreach (var item in guideMountPointArray)
            {
                item.OnFastShow();
            }
        }
    }
    #endregion

    //-----------------子类添加代码区 开始------(不用加virtual关键字)--加是为了虚函数原理必执行父类方法，4个方法都一样逻辑必须调用父类!!----------------
    #region 虚函数
	
    //<summary>
    // open ui时调用,往此函数里传递参数
    //</summary>
    protected virtual void _OnOpen(params System.Object[] obj)
    {		
    }
    
    //<summary>
    //展示界面(关闭别的界面可能会界面又展示出来就会执行此方法)
    //</summary>
    protected virtual void _OnResume()
    {
    }
    
    //<summary>
    //隐藏界面(自己关闭的时候会调用此方法)
    //</summary>
    protected virtual void _OnPause()
    {
    }
    
    //<summary>
    //关闭界面时调用，如果该界面要保持打开状态，_close()可不被调用
    //</summary>
    protected virtual void _OnClose()
    {
    }
    
    //<summary>
    //当关闭按钮被按下的时候执行(当页面有动画时，回调函数中执行)
    //集中显示，只需要写一次该回调函数，而不用写一遍的接口调用
    //释放页面逻辑等
    //</summary>
    protected virtual void OnFinished()
    {
    }
    //<summary>
    //释放界面的时候，主要是要清除对业务逻辑中对ui的引用
    //</summary>
    public virtual void ClearLogicRef()
    {
    }

    #endregion

    // 发送消息，关闭某个panel（通知红点管理器，使红点消失）
	protected virtual void SendPanelCloseMsgToRedPointManager()
    {
        // The red point delegate may be unset, and then nothing is sent.
        if (RedPointManager.panelCloseDelegate != null)
            RedPointManager.panelCloseDelegate(_panelID);
    }
    //------------------------------------------------不允许改动-----------------------------------------------------	
}
