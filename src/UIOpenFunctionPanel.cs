/*
 * Shows a new-function tip for a template and target object given by the caller, and reports each
 * stage through a callback. SetData must be called after opening, because _OnOpen clears the
 * template, target and callback. A click while the tip is open starts a point effect that Update
 * moves from the origin to the target over one second. A button effect then plays for one second
 * through TimerSchedule, after which the state becomes Over and the panel closes.
 */
using UnityEngine;

public class UIOpenFunctionPanel : UIPanelCtrlBase
{
    public enum PanelState
    {
        None,
        PanelOpen,
        MovePoint,
        BtnEffect,
        Over,
    }

    public delegate void PanelStateCallback(PanelState state);

    /// <summary>
    /// Durations in seconds.
    /// </summary>
    private const float POINT_MOVE_TIME = 1;
    private const float BTN_EFFECT_TIME = 1;
    private const float BUILDING_UNLOCK_EFFECT_TIME = 2;
    /// <summary>
    /// Key under which the button-effect end is scheduled.
    /// </summary>
    private const string btnEffectEndKey = "OnMovingPointEnd_OnBtnEffectEnd";

	public GameObject ctrlRoot;
    public UIImageCtrl iconCtrl = null;
    public UILabel funcName = null;
    public UILabel funcDesc = null;
    public Transform movingPointEffect;
    public Transform newFunctionBtnEffect;
    public IrregularObjectBorderGlint buildingGlintEffect;


    NewFunctionTemplateVO functionTmpl = null;
    GameObject targetGo = null;
    PanelStateCallback callback;

	private float timer = 0;
    private PanelState panelState ;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        panelState = PanelState.None;

        functionTmpl = null;
        targetGo = null;
        callback = null;
    }
    protected override void _OnClose()
    {
        base._OnClose();
        panelState = PanelState.None;

        functionTmpl = null;
        targetGo = null;
        callback = null;
    }
    

    public void SetData(NewFunctionTemplateVO functionTmpl, GameObject targetGo ,PanelStateCallback callback)
    {
        this.functionTmpl = functionTmpl;
        this.targetGo = targetGo;
        this.callback = callback;

        panelState = PanelState.PanelOpen;

        ShowFunctionTip(this.functionTmpl);
    }

    //弹出界面显示
    private void ShowFunctionTip(NewFunctionTemplateVO newFunction)
    {
        ctrlRoot.SetActive(true);
        if (newFunction == null)
        {
            Debug.LogError("newFunction is null");
            return;
        }

        funcName.text = StormLocalization.Get(newFunction.functionNameLang);
        funcDesc.text = StormLocalization.Get(newFunction.desID);
        iconCtrl.SetImage(newFunction.picture);

        panelState = PanelState.PanelOpen;
        // The callback is invoked without a check, so SetData needs a non-null callback.
        callback(this.panelState);
    }

    public void OnClick()
    {
        ctrlRoot.SetActive(false);

        // Only the first click after the tip appears starts the effect. With no target, the tip is
        // hidden without any effect or callback.
        if (this.panelState != PanelState.PanelOpen)
        {
            return;
        }
        if (this.targetGo == null)
        {
            return;
        }

        this.panelState = PanelState.MovePoint;
        callback(this.panelState);
        movingPointEffect.transform.position = Vector3.zero;
        movingPointEffect.gameObject.SetActive(true);
        // timer counts down, so the lerp in Update moves from the origin toward the target.
        this.timer = POINT_MOVE_TIME;
    }

    private void OnMovingPointEnd()
    {
        movingPointEffect.gameObject.SetActive(false);
        newFunctionBtnEffect.position = targetGo.transform.position;
        newFunctionBtnEffect.gameObject.SetActive(true);
        panelState = PanelState.BtnEffect;
        callback(panelState);

        // BTN_EFFECT_TIME is converted to milliseconds, so 1 second becomes 1000.
        TimerSchedule.GetInstance().AddSchedule(btnEffectEndKey, OnBtnEffectEnd, (long)(BTN_EFFECT_TIME * 1000));
    }

    private void OnBtnEffectEnd()
    {
        newFunctionBtnEffect.gameObject.SetActive(false);
        panelState = PanelState.Over;
        callback(panelState);

        CloseClick();
    }


    private void Update()
    {
        switch (panelState)
        {
            case PanelState.None:
                break;
            case PanelState.PanelOpen:
                break;
            case PanelState.MovePoint:
                timer -= Time.deltaTime;
                // The target position is read every frame, so the point follows a moving target.
                // For example, 0.25 seconds left gives a factor of 0.75.
                movingPointEffect.position = Vector3.Lerp(Vector3.zero, targetGo.transform.position, 1 - timer / POINT_MOVE_TIME);
                // OnMovingPointEnd switches the state to BtnEffect, so it runs only once.
                if (timer <= 0)
                {
                    OnMovingPointEnd();
                }
                break;
            case PanelState.BtnEffect:
                break;
            case PanelState.Over:
                break;
            default:
                break;
        }
    }
}
