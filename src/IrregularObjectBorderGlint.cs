/*
 * Plays a timed highlight on the building that matches a function ID. Play finds the building
 * through LevelInfo, takes the main camera and its first child camera, and copies the orthographic
 * size across. It then activates that child camera and moves the building's hierarchy to the
 * "FilterBuilding" layer, keeping the root's old layer. Update samples glintCurve over the
 * duration and feeds each value to SetBorder. When time runs out, Update turns the filter camera
 * off, restores the layer and clears the border. Play and Update share their state through fields,
 * and Update does nothing until a Play call has succeeded.
 */
using UnityEngine;

/// <summary>
///     挂此组件的游戏物体依赖游戏工程里的BorderGlintShader
///     建筑物高亮闪光
/// </summary>
public class IrregularObjectBorderGlint : MonoBehaviour
{
    /// <summary>
    /// Update divides the timer by this value. With 0, the first frame with a positive deltaTime
    /// goes straight to the finishing branch.
    /// </summary>
    public float duration;                                          //持续时间（秒）
    // ShaderLab属性
    public float glintCircle;                                       //闪光周期
    /// <summary>
    /// Sampled at normalized time from 0 to 1; for example, with a 2 s duration a timer of 0.5 s
    /// samples the curve at 0.25.
    /// </summary>
    public AnimationCurve glintCurve;                           //高亮闪光曲线

    bool isPlaying = false;                                         //是否正在播放
    float timer = 0.0f;                                             //计时器（秒）
    IrregularObject irregularObject;                                //高亮目标
    /// <summary>
    /// Only the root's layer is stored. At the end it is passed to the same helper that set the
    /// filter layer on the whole hierarchy.
    /// </summary>
    int orgBuildingLayer = 0;                                       //当前高亮目标的原来所在的layer
    GameObject buildingFilterCamera = null;                         //当前使用中的高亮过滤相机

    //播放高亮效果
    void Update()
    {
        if (!isPlaying) return;                                     //如果没播放
        //如果依然在播放
        timer += Time.deltaTime;
        if (timer <= duration)
        {
            irregularObject.SetBorder(glintCurve.Evaluate(timer / duration));     //按照规则进行光亮
        }
        else
        {
            // The filter camera is turned off before the layer is restored and the border cleared,
            // so this frame is the last one that renders the building through the filter.
            buildingFilterCamera.SetActive(false);

            MUtils.SetAllChildLayer(irregularObject.transform, orgBuildingLayer);  //还原原来的layer值
            irregularObject.SetBorder(0.0f);                  //播放完毕
            isPlaying = false;
        }
    }
    /// <summary>
    /// 开始播放建筑物高亮
    /// </summary>
    /// <param name="functionID">建筑物对应的FunctionID</param>
    public bool Play(int functionID)
    {
        //Set Irregular Object
        if (LevelInfo.GetInstance() == null)
            return false;

        // The lookup happens before any camera checks, so a failed camera search still leaves
        // irregularObject pointing at the new building.
        irregularObject = LevelInfo.GetInstance().GetBuildingByFunctionID(functionID);
        if (irregularObject == null)
            return false;

        //Prepare for Play
        timer = 0.0f;

        //Get Parameter
        Camera mainCamera = GetMainCamera();
        if (mainCamera == null)
        {
            Debug.LogError("Cannt get main camera");
            return false;
        }

        //get building camera from child
        Transform cameraTransform = mainCamera.transform;
        Camera buildingCamera = null;
        // Only the first child of the main camera is checked, so the filter camera must sit at
        // child index 0.
        if (cameraTransform.childCount > 0)
        {
            cameraTransform = cameraTransform.GetChild(0);
            buildingCamera = cameraTransform.GetComponent<Camera>();
        }
        if (buildingCamera == null)
        {
            Debug.LogError("There is no building filter camera");
            return false;
        }

        //Sync
        buildingCamera.orthographicSize = mainCamera.orthographicSize;
        buildingCamera.gameObject.SetActive(true);

        buildingFilterCamera = buildingCamera.gameObject;

        orgBuildingLayer = irregularObject.gameObject.layer;
        MUtils.SetAllChildLayer(irregularObject.transform, LayerMask.NameToLayer("FilterBuilding"));

        // Set only once both cameras are found, so Update always has the filter camera.
        isPlaying = true;
        return true;
    }

    /// <summary>
    /// Prefers Camera.main. If there is none, it falls back to a Camera on the
    /// UIScreenBackgroundDrag instance; without either it returns null and Play fails.
    /// </summary>
    Camera GetMainCamera()
    {
        if (Camera.main != null)
            return Camera.main;

        if (UIScreenBackgroundDrag.instance != null)
            return UIScreenBackgroundDrag.instance.GetComponent<Camera>();

        return null;
    }
}
