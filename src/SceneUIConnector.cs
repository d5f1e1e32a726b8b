/*
 * Pins a UI element to a marker in the 3D scene and shows or locks it depending on whether its
 * function is open. The marker's world position is projected to the screen through the main
 * camera, then unprojected through the UI camera. InitStatus must run first, because it resolves
 * the marker, scene object and cameras that CalculateScreenPos and SetFunctionOpenStatus use.
 */
using UnityEngine;

public class SceneUIConnector : MonoBehaviour {
    public int markId;
    public int functionID;
    public GameObject uiGroup;
    public Transform effectPos;//剧情特效用绑定点

    public bool alwaysUpdatePos;

    SceneUIPosMark scenePosMark;
    
    Camera uiCamera;
    Camera sceneCamera;

    IrregularObject sceneObject;
    public void InitStatus() {
        // The marker is looked up once and cached. If it is missing, the method logs and returns
        // before the cameras are set, and CalculateScreenPos then returns early because
        // scenePosMark is still null.
        if( scenePosMark == null ) {
            scenePosMark = LevelInfo.instance.GetSceneUIPosMark(markId);
            if( scenePosMark == null ) {
                Debug.LogError("Did not find SceneUIMark id = " + markId);
                return;
            }
        }
        if( sceneObject == null ) {
            sceneObject = scenePosMark.GetComponent<IrregularObject>();
        }
        uiCamera = UIPanelManagerLocal.instance.GetUICamera();
        sceneCamera = Camera.main;
        CalculateScreenPos();
        SetFunctionOpenStatus();
    }

    public void SetFunctionOpenStatus() {
        // A GM switch-off overrides the role's own unlock state.
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID)) {
            SetFunctionOpenStatus(false);
        } else {
            bool enableState = RoleDataCenter.IsFunctionOpened(functionID);
            SetFunctionOpenStatus(enableState);
        }
    }

    public void SetFunctionOpenStatus(bool enableState) {
        if (uiGroup != null) {
            uiGroup.SetActive(enableState);
        }
        if (sceneObject != null) {
            // The scene object is locked exactly when the UI group is hidden.
            sceneObject.SetLockStatus(!enableState);
        }
    }

    public void CalculateScreenPos() {
        if (scenePosMark == null) {
            return;
        }
        Vector3 screenPos = sceneCamera.WorldToScreenPoint(scenePosMark.transform.position);
        // Depth is dropped so that only the screen x and y carry over to the UI camera.
        screenPos.z = 0;
        transform.position = uiCamera.ScreenToWorldPoint(screenPos);
    }
}
