/*
 * Scene overlay panel for the city or club that keeps a list of SceneUIConnector overlays aligned
 * with the 3D scene. Opening marks the level start as over, enables the main camera, initialises
 * every connector, subscribes to resolution changes and shows the top competition entry.
 * Connectors are realigned on resume and on resolution change. LateUpdate also realigns those
 * flagged alwaysUpdatePos, after a drag and during the first focusTime seconds. The static
 * instance lets the static OnDrag reach the open panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneUIPanel : UIPanelCtrlBase {
    
    public static SceneUIPanel instance;

    public List<SceneUIConnector> connectorList;

    private Camera sceneCamera;

    public UILabel competition_top1_title;
    public UILabel competition_top1_name;

    protected override void _OnOpen(params object[] obj) {
        
        instance = this;

        if (Main.IsInCity())
        {
            LevelManagerCity.instance.isStartLevelOver = true;
        }
        else if (Main.IsInClub())
        {
            LevelManagerClub.instance.isStartLevelOver = true;
        }
        
        this.sceneCamera = Camera.main;
        // Connectors are initialised only when a main camera exists; otherwise they keep no
        // cameras and no marker.
        if (this.sceneCamera != null) {
            this.sceneCamera.enabled = true;
            for (int i = 0; i < this.connectorList.Count; i++) {
                this.connectorList[i].InitStatus();
            }
        } else {
            Debug.LogError("sceneCamera is null");
        }
        //screen resolution changed event
        ScreenAdaption.onScreenResolutionChanged += OnScreenResolutionChanged;
        // 排行第一工会
        CheckCompetitionTop1();
        // Resetting the countdown restarts the settling window in LateUpdate.
        focusCountdown = 0;
    }

    private void CheckCompetitionTop1()
    {
        // Both top-one labels are hidden when no top message has arrived, and shown with the name
        // otherwise.
        if (CompetitionDataCenter.topOneMsg == null)
        {
            if (competition_top1_title != null)
            {
                competition_top1_title.gameObject.SetActive(false);
            }
            if (competition_top1_name != null)
            {
                competition_top1_name.gameObject.SetActive(false);
            }
        }
        else
        {
            if (competition_top1_title != null)
            {
                competition_top1_title.gameObject.SetActive(true);
            }
            if (competition_top1_name != null)
            {
                competition_top1_name.gameObject.SetActive(true);
                competition_top1_name.text = CompetitionDataCenter.topOneMsg.topOne;
            }
        }
    }

    protected override void _OnClose() {
        
        if (this.sceneCamera != null) {
            // Closing re-enables the camera, undoing any disable done by _OnPause.
            this.sceneCamera.enabled = true;
        }
        //screen resolution changed event
        ScreenAdaption.onScreenResolutionChanged -= OnScreenResolutionChanged;
    }

    protected override void _OnPause() {
        base._OnPause();
        if (this.sceneCamera != null) {
            // While another panel pauses this one, the scene camera stops rendering.
            this.sceneCamera.enabled = false;
        }
    }

    protected override void _OnResume() {
        base._OnResume();
        if (this.sceneCamera != null) {
            this.sceneCamera.enabled = true;
        }
        // Resume realigns every connector, including those without alwaysUpdatePos.
        this.SynchronizePos();
    }

    bool isDraged;

    /// <summary>
    /// Only raises a flag and ignores delta; the realignment happens once in LateUpdate, however
    /// many drags arrive in a frame.
    /// </summary>
    public static void OnDrag(Vector3 delta) {
        if (instance == null) {
            return;
        }
        instance.isDraged = true;
    }

    public void UnlockBuilding(int functionID) {
        foreach(SceneUIConnector item in connectorList) {
            if (item.functionID == functionID) {
                item.SetFunctionOpenStatus();
            }
        }
    }

    public SceneUIConnector GetBuilding(int functionID)
    {
        foreach (SceneUIConnector item in connectorList)
        {
            if (item.functionID == functionID)
            {
                return item;
            }
        }
        return null;
    }

    void OnScreenResolutionChanged() {
        if (!MUtils.IsActive(transform)) {
            return;
        }
        this.SynchronizePos();
    }

    public void SynchronizePos() {
        if (this.sceneCamera == null) {
            return;
        }
        foreach (SceneUIConnector connector in connectorList) {
            connector.CalculateScreenPos();
        }
    }

    public float focusTime = 2f;
    public float focusCountdown;

    void LateUpdate() {
        if (focusCountdown < focusTime) {
            // Each step is capped at 0.04 s, so with focusTime 2 the window lasts at least 50
            // frames; a 0.1 s frame counts only 0.04. Within the window the drag flag is forced on
            // every frame.
            focusCountdown += Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
            instance.isDraged = true;
        }
        if (!instance.isDraged) {
            return;
        }
        if (this.sceneCamera == null) {
            return;
        }
        if (!MUtils.IsActive(transform)) {
            return;
        }
        // The flag is cleared only after the camera and active checks pass, so a drag made while
        // the panel is inactive stays pending.
        instance.isDraged = false;
        foreach (SceneUIConnector connector in connectorList) {
            if (connector.alwaysUpdatePos) {
                connector.CalculateScreenPos();
            }
        }
    }

    public override void ClearLogicRef() {
        base.ClearLogicRef();

        // Clearing the instance turns the static OnDrag into a no-op.
        instance = null;
    }
}
