/*
 * Loads UI panel prefabs on demand, caches each by its path string in panelMap, and keeps an
 * ordered stack of open panels that decides what is hidden or re-shown. OpenPanel first consults
 * the static function-gate table. GetPanel then returns the cached panel, or LoadPanel
 * instantiates one under _root and registers it. Pushing a fullscreen panel hides panels down to
 * the nearest fullscreen one below it, and ClosePanel re-shows panels from the top down to the
 * next fullscreen one. The gate tables are static, filled lazily, and shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIPanelManagerBase : MonoBehaviour
{

	/// <summary>
	/// Every loaded panel keyed by its UIPanelDefine value. Closing a panel through the stack does
	/// not remove it here; in this class entries leave only through RemovePanelFromMap or
	/// ReleasePanelMap.
	/// </summary>
	public Dictionary<string, UIPanelCtrlBase> panelMap = new Dictionary<string, UIPanelCtrlBase>();
	/// <summary>
	/// Open panels in opening order, with the last element on top. A fullscreen entry is a barrier:
	/// opening it hides what lies below, and panels above it are closed with it.
	/// </summary>
	private List<UIPanelCtrlBase> stackPanelList = new List<UIPanelCtrlBase>();

	public GameObject _root;
	private Camera _uiCamera;

	/// <summary>
	/// Both tables are filled only by InitPanelFunction, which only IsPanelFunctionOpen triggers.
	/// IsClubPanel and IsClubPanelFunctionOpen therefore see an empty club table until
	/// IsPanelFunctionOpen has run once.
	/// </summary>
	static Dictionary<string, int> panel_function_map = new Dictionary<string, int>();
	static Dictionary<string, int> club_panel_function_map = new Dictionary<string, int>();

	/// <summary>
	/// Dictionary.Add throws on a repeated key, so this must run only once; the Count == 0 check in
	/// IsPanelFunctionOpen ensures that.
	/// </summary>
	static void InitPanelFunction ()
	{
		panel_function_map.Add (UIPanelDefine.HeroPanel, 1);
		panel_function_map.Add (UIPanelDefine.BagPanel, 2);
		panel_function_map.Add (UIPanelDefine.RecruitPanel, 3);
		panel_function_map.Add (UIPanelDefine.TASKPANEL, 4);
		panel_function_map.Add (UIPanelDefine.SignInPanel, 5);
		panel_function_map.Add (UIPanelDefine.UIFirstRechargePanel, 6);
		panel_function_map.Add (UIPanelDefine.UIRechargePanel, 7);
		panel_function_map.Add (UIPanelDefine.UIMonthCardPanel, 8);
		panel_function_map.Add (UIPanelDefine.UIEquipListPanel, 10);
		panel_function_map.Add (UIPanelDefine.ArenaPanel, 12);
		panel_function_map.Add (UIPanelDefine.UIOrnamentPickPanel, 13);
		panel_function_map.Add (UIPanelDefine.OrnamentBagPanel, 14);
		panel_function_map.Add (UIPanelDefine.UIGameSetting, 17);
		panel_function_map.Add (UIPanelDefine.UITotalRankPanel, 18);
		panel_function_map.Add (UIPanelDefine.MailPanel, 19);
		panel_function_map.Add (UIPanelDefine.ImpressPanel, 20);
		panel_function_map.Add (UIPanelDefine.PetPanel, 94);
		panel_function_map.Add (UIPanelDefine.DailyInstance, 22);
		panel_function_map.Add (UIPanelDefine.TreasureUIPanel, 23);
		panel_function_map.Add (UIPanelDefine.BettingPanel, 24);
		panel_function_map.Add (UIPanelDefine.UIGrowthFundPanel, 25);
		panel_function_map.Add (UIPanelDefine.ActivityPanel, 26);
		panel_function_map.Add(UIPanelDefine.UITotalShop, 28);
		panel_function_map.Add(UIPanelDefine.WorldBossUIPanel, 30);
        panel_function_map.Add(UIPanelDefine.UIRetrievePanel, 31);
        panel_function_map.Add(UIPanelDefine.CDKPanel, 36);
		//club function
		panel_function_map.Add(UIPanelDefine.ClubRedPacket, 47);
		panel_function_map.Add(UIPanelDefine.ClubInfoPanel, 47);
		panel_function_map.Add(UIPanelDefine.UIClubShopPanel, 47);
		panel_function_map.Add(UIPanelDefine.ClubContributePanel, 47);
		panel_function_map.Add(UIPanelDefine.ClubFbEntrancePanel, 47);
		panel_function_map.Add(UIPanelDefine.ShakeDicePanel, 47);
        panel_function_map.Add(UIPanelDefine.UIDailyTaskPanel, 38);

        club_panel_function_map.Add(UIPanelDefine.ClubRedPacket, 5);
		club_panel_function_map.Add(UIPanelDefine.ClubInfoPanel, 1);
		club_panel_function_map.Add(UIPanelDefine.UIClubShopPanel, 2);
		club_panel_function_map.Add(UIPanelDefine.ClubContributePanel, 3);
		club_panel_function_map.Add(UIPanelDefine.ClubFbEntrancePanel, 4);
		club_panel_function_map.Add(UIPanelDefine.ShakeDicePanel, 10);
        club_panel_function_map.Add(UIPanelDefine.ArmyBossUIPanel, 11);
	}

	/// <summary>
	/// 指定的界面功能需要开启
	/// </summary>
	/// <param name="panelName"></param>
	/// <param name="showOpenTip"></param>
	/// <returns></returns>
	public static bool IsPanelFunctionOpen (string panelName, bool showOpenTip = true)
	{
		// Lazy fill on first call; afterwards Count is nonzero and this is skipped.
		if (panel_function_map.Count == 0) {
			InitPanelFunction ();
		}
		// A panel name absent from the table is treated as always open.
		if (panel_function_map.ContainsKey (panelName)) {
			int functionID = panel_function_map [panelName];
			if (RoleDataCenter.IsFunctionOpened (functionID) == false) {
				if (showOpenTip) {
					NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO (panel_function_map [panelName], true);

					MUtils.ShowNotice (StormLocalization.Get (vo.clickTips), null, null);
				}
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 工会指定的界面功能需要开启
	/// </summary>
	/// <param name="panelName"></param>
	/// <param name="showOpenTip"></param>
	/// <returns></returns>
	public static bool IsClubPanelFunctionOpen(string panelName, bool showOpenTip = true)
	{
		// Without club data this returns false, even for panels that have no club gate entry.
		if(ClubDataCenter.clubInfo == null)
		{
			Debug.LogError("There is no club data to work");
			return false;
		}

		if (club_panel_function_map.ContainsKey (panelName)) {
			int functionID = club_panel_function_map [panelName];
			if (ClubDataCenter.IsClubFunctionOpened (functionID) == false) {
				if (showOpenTip) {

					ClubFunctionTemplateVO vo = ClubFunctionTemplateVODataCenter.GetTemplateVO (functionID, true);

					MUtils.ShowNotice (StormLocalization.Get (vo.clickTips), null, null);
				}
				return false;
			}
		}

		return true;
	}

	public static bool IsClubPanel(string panelName)
	{
		return club_panel_function_map.ContainsKey (panelName);
	}

	/// <summary>
	/// Also sets the back-reference uimgr. A duplicate ID overwrites the old entry without
	/// destroying the old object.
	/// </summary>
	public void AddPanelToMap (UIPanelCtrlBase panel)
	{

		panel.uimgr = this;
		if (panelMap.ContainsKey (panel._panelID)) {
			panelMap [panel._panelID] = panel;
		} else {
			panelMap.Add (panel._panelID, panel);
		}
	}

	/// <summary>
	/// uimgr is cleared even when the panel is not registered, but the GameObject is destroyed only
	/// for registered panels. The stack is not touched.
	/// </summary>
	public void RemovePanelFromMap (UIPanelCtrlBase panel)
	{
		panel.uimgr = null;
		if (panelMap.ContainsKey (panel._panelID)) {
			panelMap.Remove (panel._panelID);
			GameObject.Destroy (panel.gameObject);
		}
	}

	public void ReleasePanelMap ()
	{
		// The null check skips panels whose objects Unity has already destroyed;
		// UnloadUnusedAssets runs after both collections are emptied, so the released prefabs can
		// be freed.
		foreach (UIPanelCtrlBase panel in panelMap.Values) {
			if (panel != null) {
				panel.Release ();
				GameObject.Destroy (panel.gameObject);
			}
		}
		panelMap.Clear ();
		stackPanelList.Clear ();
		Resources.UnloadUnusedAssets ();
	}

	public Camera GetUICamera ()
	{
		if (_uiCamera == null) {
			_uiCamera = NGUITools.FindCameraForLayer (gameObject.layer);
		}
		return _uiCamera;
	}

	public T GetPanelCtrl<T> (string p_panelID) where T : Component
	{
		var panel = GetPanel (p_panelID);
		if (panel != null) {
			return panel.GetComponent<T> ();
		}
		return null;
	}

	/// <summary>
	/// Behaves like GetPanelSimply: a lookup that never loads, returning null for unknown IDs.
	/// </summary>
	public UIPanelCtrlBase TryGetPanel(string p_panelID){
		if(panelMap.ContainsKey(p_panelID)){
			return panelMap[p_panelID];
		}
		return null;
	}

	/// <summary>
	/// Unlike TryGetPanel, a miss loads and registers the panel, so a call here can instantiate a
	/// prefab.
	/// </summary>
	public UIPanelCtrlBase GetPanel (string p_panelID, bool visibleAtStart = true)
	{
		if (panelMap.ContainsKey (p_panelID)) {
			return panelMap [p_panelID];
		}
		return LoadPanel (p_panelID, visibleAtStart);		
	}

	public UIPanelCtrlBase GetPanelSimply(string p_panelID){
		UIPanelCtrlBase panel = null;
		panelMap.TryGetValue (p_panelID, out panel);
		return panel;
	}

	private UIPanelCtrlBase LoadPanel (string panelName, bool visibleAtStart = true)
	{
		GameObject panel = null;

		bool isPanelLoaded = panelMap.ContainsKey (panelName);
		if (isPanelLoaded) {
			panel = panelMap [panelName].gameObject;
		} else {

			// The bundle path needs both the flag and a battle or city state, and battle is
			// checked first. A load failure here returns null without logging.
			if (AssetBundlePath.isLoadUIFromAssetBundle && (Main.IsInBattle () || Main.IsInCity ())) {
				if (Main.IsInBattle ()) {
					panel = AssetBundleLoader.LoadBattleUIPanel (panelName);
				} else if (Main.IsInCity ()) {
					panel = AssetBundleLoader.LoadMainCityUIPanel (panelName);
				}
				if (panel == null) {
					return null;
				}
			} else {
				panel = Resources.Load (UIPanelDefine.PathPanelPrefab + panelName) as GameObject;
				if (panel == null) {
					Debug.LogError ("Load Failed: " + UIPanelDefine.PathPanelPrefab + panelName);
					return null;
				}
				// Resources.Load returns the prefab asset, so it is copied. The bundle branch uses
				// the returned object directly as the instance.
				panel = (GameObject)GameObject.Instantiate (panel);
			}

		}

		panel.transform.parent = _root.transform;
		panel.transform.localScale = Vector3.one;
		panel.transform.localRotation = Quaternion.identity;
		// localPosition is reset only for visible loads; hidden loads keep the position the object
		// already had.
		if (visibleAtStart) {
			panel.transform.localPosition = Vector3.zero;
			panel.SetActive (true);
		} else {
			panel.SetActive (false);
		}
		
		UIPanelCtrlBase panelCtrl = panel.GetComponent<UIPanelCtrlBase> ();

		// A prefab without a UIPanelCtrlBase cannot be managed, so the instance is destroyed
		// rather than left under _root.
		if (panelCtrl == null) {
			Debug.LogError ("Panel CtrlBase is null " + panel.name);
			GameObject.Destroy (panel);
			return null;
		}
		// Overwriting _panelID with the requested key keeps panelMap, the stack and IsTopPanel
		// comparisons in agreement.
		panelCtrl._panelID = panelName;
		AddPanelToMap (panelCtrl);
		return panelCtrl;
	}

	/// <summary>
	/// Skips both the function gate and the stack, so opening this way hides nothing and ClosePanel
	/// will not re-show anything for it.
	/// </summary>
	public UIPanelCtrlBase OpenPanelIndependent (string p_panelID, params object[] obj)
	{
		UIPanelCtrlBase panel = GetPanel (p_panelID);
		if (panel != null) {
			panel.OpenPanelFromManager (obj);
		}
		return panel;
	}

	public UIPanelCtrlBase OpenPanel (string p_panelID, params object[] obj)
	{

		if (IsPanelFunctionOpen (p_panelID) == false) {
			return null;
		}

		UIPanelCtrlBase panel = GetPanel (p_panelID);
		if (panel == null) {
			return null;
		}
		return OpenPanel (panel, obj);		
	}

	private UIPanelCtrlBase OpenPanel (UIPanelCtrlBase wantOpenPanel, params object[] obj)
	{
		//判断如果已经打开 则调换层次

		for (int i = stackPanelList.Count - 1; i >= 0; i--) {
			if (wantOpenPanel == stackPanelList [i]) {
				stackPanelList.RemoveAt (i);
				break;
			}
		}

		if (wantOpenPanel.isFullscreen) {
			// The hide loop also hides the fullscreen panel it stops on. For [A(full), B, C],
			// opening fullscreen D hides C, B and A, giving [A, B, C, D].
			for (int i = stackPanelList.Count -1; i >= 0; i--) {
				UIPanelCtrlBase panelInManager = stackPanelList [i];
				panelInManager.HidePanelFromManager ();
				if (panelInManager.isFullscreen) {
					break;
				}
			}
		}

		stackPanelList.Add (wantOpenPanel);
		wantOpenPanel.OpenPanelFromManager (obj);

		return wantOpenPanel;
	}

	/// <summary>
	/// Closing a fullscreen panel also closes the non-fullscreen panels stacked above it, up to the
	/// next fullscreen one. For [A(full), B, C(full), D], closing A removes A and B and leaves [C,
	/// D].
	/// </summary>
	private void RemovePanelFromStack (UIPanelCtrlBase panel, bool destroy = false)
	{
		for (int i = stackPanelList.Count - 1; i >= 0; i--) {
			if (panel == stackPanelList [i]) {
				stackPanelList.RemoveAt (i);
				if (panel.isFullscreen) {
					while (i < stackPanelList.Count && !stackPanelList [i].isFullscreen) {
						stackPanelList [i].ClosePanelFromManager (destroy);
						stackPanelList.RemoveAt (i);
					}
				}
				break;
			}
		}


		// Runs even if the panel was never on the stack, for example one opened with
		// OpenPanelIndependent.
		panel.ClosePanelFromManager (destroy);
	}
	
	/// <summary>
	/// 关闭指定界面，并显示其下的界面
	/// </summary>
	/// <param name="p_panelID">P_panel I.</param>
	/// <param name="destroy">If set to <c>true</c> destroy.</param>
	public void ClosePanel (string p_panelID, bool destroy = false)
	{

		if (!panelMap.ContainsKey (p_panelID)) {
			return;
		}

		UIPanelCtrlBase panel = panelMap [p_panelID];
		RemovePanelFromStack (panel, destroy);
	
		// Re-shows from the top down, through the first fullscreen panel inclusive; panels that
		// are already active are left alone.
		for (int i = stackPanelList.Count - 1; i >= 0; i--) {
			UIPanelCtrlBase panelInManager = stackPanelList [i];

			if (!MUtils.IsActive (panelInManager.transform)) {	// already hide only set active
				panelInManager.ShowPanelFromManager ();
			}
			if (panelInManager.isFullscreen) {
				break;
			}
		}
	}





	/// <summary>
	/// 关闭所有界面
	/// </summary>
	/// <param name="keepLast"></param>
	public void ClearPanel (bool keepLast = false)
	{
		// keepLast keeps the bottom panel plus those above it up to the next fullscreen one,
		// searching from index 1. For [A(full), B, C(full), D], removeToIndex is 2, so D and C
		// close and [A, B] remains. Nothing is re-shown afterwards.
		if (keepLast) {
			int removeToIndex = stackPanelList.Count;
			for (int i = 1; i < stackPanelList.Count; i++) {
				if (stackPanelList [i].isFullscreen) {
					removeToIndex = i;
					break;
				}
			}
			for(int i = stackPanelList.Count -1; i >= removeToIndex; i --){
				stackPanelList [i].ClosePanelFromManager (false);
				stackPanelList.RemoveAt(i);
			}
		} else {
			for (int i = 0; i < stackPanelList.Count; i++) {
				stackPanelList [i].ClosePanelFromManager (false);
			}
			stackPanelList.Clear ();
		}
	}	
	
	
	/// <summary>
	/// 判断某个界面是否处于栈顶，一般为了避免打开多个唯一界面
	/// </summary>
	/// <returns><c>true</c>, if top panel was ised, <c>false</c> otherwise.</returns>
	/// <param name="panelID">Panel I.</param>
	public bool IsTopPanel (string panelID)
	{
		// An empty stack returns false.
		return stackPanelList.Count > 0 && stackPanelList [stackPanelList.Count - 1]._panelID == panelID;
	}
}
