/*
 * Pools fly balls and hit effects as children of this object. ShowFlyBall maps a world point into
 * UI space, reuses an inactive ball or makes a new one, and sends it toward this manager's own
 * position. Update advances every ball, plays a hit effect where a ball lands, and hides effects
 * that have stopped so they return to the pool. Init must run before ShowFlyBall, because the
 * stored callback is handed to each ball when it is launched.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 飞行球管理器
/// </summary>
public class FlyBallManager : MonoBehaviour
{
    public GameObject prefabFlyBall;
    public GameObject prefabHitEffect;

    private Camera uiCamera;
    private FlyBallCtrl.FlyBallHit callback;
    private UIWidget dependRenderObj;

    private List<FlyBallCtrl> flyBallList = new List<FlyBallCtrl>(); //飞行球列表

    private List<ParticleSystem> hitEffectList = new List<ParticleSystem>(); //击中特效列表

    void Awake()
    {
        if (uiCamera == null)
        {
            // The UI camera is the one that renders this object's layer, and GetUIPosFromScene
            // needs it.
            uiCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
        }
    }

    public void Init(FlyBallCtrl.FlyBallHit onHit, UIWidget widget)
    {
        callback = onHit;
        dependRenderObj = widget;
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Hiding without destroying keeps every object in its list, so Clear only frees them for
        // reuse.
        foreach (FlyBallCtrl ctrl in flyBallList)
            ctrl.gameObject.SetActive(false);
        foreach (ParticleSystem effect in hitEffectList)
            effect.gameObject.SetActive(false);
    }

    void Update()
    {
        foreach (FlyBallCtrl ctrl in flyBallList)
        {
            // Inactive balls are updated too; a finished ball is in STEP_3_OVER and just returns
            // false.
            if (ctrl.UpdateStep())
            {
                ShowHitEffect(ctrl.posTo);
                // The loop ends at the first ball that lands this frame, so balls after it in the
                // list advance on the next frame.
                break;
            }
        }

        foreach (ParticleSystem effect in hitEffectList)
        {
            if (effect.gameObject.activeInHierarchy && !effect.isPlaying)
                effect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示法球飞行
    /// </summary>
    public void ShowFlyBall(Vector3 posFrom, int value)
    {
        if (prefabFlyBall == null)
        {
            Debug.LogError("ShowManaBall: EnergyBall's prefab is not set.");
            return;
        }

        posFrom = GetUIPosFromScene(posFrom);

        FlyBallCtrl ctrl = null;
        foreach (FlyBallCtrl _ctrl in flyBallList)
        {
            // Balls deactivate themselves on arrival, so the first inactive one in the list is
            // free to reuse.
            if (!_ctrl.gameObject.activeInHierarchy)
            {
                ctrl = _ctrl;
                break;
            }
        }

        if (ctrl == null)
            ctrl = CreateFlyBall(posFrom);
        else
            ctrl.transform.position = posFrom;

        // The target is the manager's own world position, so balls fly to wherever this object
        // sits.
        ctrl.Init(posFrom, this.transform.position, value, this.callback);
    }

    public FlyBallCtrl CreateFlyBall(Vector3 posFrom)
    {
        GameObject ball = UnityEngine.Object.Instantiate(prefabFlyBall, posFrom, Quaternion.identity) as GameObject;
        ball.transform.parent = this.transform;
        ball.transform.localScale = Vector3.one;
        FlyBallCtrl ctrl = ball.AddComponent<FlyBallCtrl>();
        flyBallList.Add(ctrl);
        return ctrl;
    }

    /// <summary>
    /// 显示 Hit 特效
    /// </summary>
    public void ShowHitEffect(Vector3 pos)
    {
        if (prefabHitEffect == null)
        {
            Debug.LogError("ShowHitEffect: HuiLan's prefab is not set.");
            return;
        }

        // A stopped, hidden effect is moved and shown again instead of being instantiated.
        foreach (ParticleSystem effect in hitEffectList)
        {
            if (!effect.gameObject.activeInHierarchy)
            {
                effect.transform.position = pos;
                effect.gameObject.SetActive(true);
                return;
            }
        }

        GameObject hitEffect = UnityEngine.Object.Instantiate(prefabHitEffect, pos, Quaternion.identity) as GameObject;
        hitEffect.transform.parent = this.transform;
        hitEffect.transform.localScale = Vector3.one;
        ParticleSystem effect2 = hitEffect.GetComponent<ParticleSystem>();
        ParticleLayerControl plc = hitEffect.AddComponent<ParticleLayerControl>();
        plc.dependRenderObj = dependRenderObj;
        hitEffectList.Add(effect2);
    }

    /// <summary>
    /// 将物体在空间中的坐标转化为在该物体所在父节点的相对位置坐标
    /// (用于将一个空间中的物体放在一个相对UI父节点之下)
    /// </summary>
    public Vector3 GetUIPosFromScene(Vector3 pos)
    {
        // Without the main camera or the UI camera, the position falls back to the origin.
        if (Camera.main == null || uiCamera == null)
            return Vector3.zero;
        // The point goes from world space to screen space through the main camera, then back to
        // world space through the UI camera, and z is then replaced.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
        Vector3 topos = uiCamera.ScreenToWorldPoint(screenPos);

        //此处是为了处理z值，z值原本是屏幕距物体的距离，原始需求要求z=原点坐标的值
        topos.z = this.transform.position.z;
        return topos;
    }

    /// <summary>
    /// 获取Ui上的随机位置
    /// </summary>
    public Vector3 GetUIRandomPos(Transform trans)
    {
        Vector3 pos = Vector3.zero;
        // A random offset inside a sphere of radius 30 in the given transform's local space is
        // converted to world space.
        pos += UnityEngine.Random.insideUnitSphere * 30;
        pos = trans.localToWorldMatrix.MultiplyPoint(pos);
        return pos;
    }
}
