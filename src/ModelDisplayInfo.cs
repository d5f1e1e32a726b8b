using UnityEngine;
using System;
using FengBao;


/// <summary>
/// 显示模型时相机基本参数
/// </summary>
[Serializable]
public class ModelDisplayInfo
{
    public EmModelDisplayType displayType = EmModelDisplayType.None;
    /// <summary>
    /// 贴图背景，给美术做着玩，没啥实际用
    /// </summary>
    public String bgName;
    /// <summary>
    /// 背景尺寸，美术做着玩
    /// </summary>
    public Vector3 bgSize;
    /// <summary>
    /// 背景Pos美术做着玩
    /// </summary>
    public Vector3 bgPos;
    /// <summary>
    /// 启用灯光
    /// </summary>
    public bool enableLight;
    /// <summary>
    /// 相机主要渲染喜爱的贴图
    /// </summary>
    public bool cameraRenderToTexture;
    /// <summary>
    /// 相机正交或者透视相机
    /// </summary>
    public bool cameraOrthographic;
    /// <summary>
    /// 相机正交相机修改
    /// </summary>
    public float cameraOrthographicSize;
    /// <summary>
    /// 透视相机FOV
    /// </summary>
    public float cameraFieldOfView;
    /// <summary>
    /// 是否需要修改相机位置
    /// </summary>
    public bool interCameraPos;
    /// <summary>
    /// 修改相机位置
    /// </summary>
    public Vector3 cameraPos;
    /// <summary>
    /// 4：3屏幕尺寸下的相机位置
    /// </summary>
    public Vector3 cameraPos4_3;
    /// <summary>
    /// 相机偏转
    /// </summary>
    public Vector3 cameraRotation;
    /// <summary>
    /// 是否要显示游戏背景
    /// </summary>
    public bool cameraSplitBg;
    /// <summary>
    /// 主相机Rect确定相机主界面渲染宽度
    /// </summary>
    public Rect cameraMainCameraRect;
    /// <summary>
    /// 模型位置
    /// </summary>
    public Vector3 modelPosition;
    /// <summary>
    /// 4：3屏幕尺寸下的模型位置
    /// </summary>
    public Vector3 modelPosition4_3;
    /// <summary>
    /// 是否修改模型的位置
    /// </summary>
    public bool interModelPos;
    /// <summary>
    /// 动画播放序列
    /// </summary>
    [HideInInspector]
    public ModelAnimation[] animationArray;
    /// <summary>
    /// 是否显示为随机数
    /// </summary>
    public EmModelAnimationOrder animationOrder;
    /// <summary>
    /// 模型的比例
    /// </summary>
    public Vector3 modelScale = Vector3.one;
    /// <summary>
    /// 模型的角度
    /// </summary>
    public Vector3 modelRotate;
    /// <summary>
    /// 是否显示特效
    /// </summary>
    public bool showStage;
    /// <summary>
    /// 是否便捷特效位置
    /// </summary>
    public bool interStagePos;
    /// <summary>
    /// 特效位置
    /// </summary>
    public Vector3 stagePos;
    /// <summary>
    /// 4：3屏幕尺寸特效位置
    /// </summary>
    public Vector3 stagePos4_3;
    /// <summary>
    /// 特效的缩放比例
    /// </summary>
    public Vector3 stageScale;
    /// <summary>
    /// 4：3屏幕尺寸下的缩放比例
    /// </summary>
    public Vector3 stageScale4_3;
    /// <summary>
    /// Shared static arrays. An element changed through any reference is seen by every user of that
    /// array.
    /// </summary>
    public static ModelAnimation[] animationArrayA = new ModelAnimation[] {
        new ModelAnimation(AniType.ChuSheng01,0,true) ,
        new ModelAnimation(AniType.DaiJi01,4) ,
        new ModelAnimation(AniType.ZhanDouDaiJi01,4)
    };
    public static ModelAnimation[] animationArrayB = new ModelAnimation[] {
        new ModelAnimation(AniType.DaiJi01,4)
    };
    public static ModelAnimation[] animationArrayC = new ModelAnimation[] {
        new ModelAnimation(AniType.DaiJi01,4) ,
        new ModelAnimation(AniType.ZhanDouDaiJi01,0)
    };
    public static ModelAnimation[] animationArrayD = new ModelAnimation[] {
        new ModelAnimation(AniType.ZhanDouDaiJi01,0) ,
        new ModelAnimation(AniType.GongJi01,0)
    };

    /// <summary>
    /// Writes into the shared monster preset, so it affects every later monster display that uses
    /// it.
    /// </summary>
    public static void SetMonsterInfo(float tempPosY, float tempRotateY, float tempSize)
    {
        // Stored 97 below the given height. Example: tempPosY 100 gives y 3.
        DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelPosition.y = tempPosY - 97f;
        DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelRotate = new Vector3(0, tempRotateY, 0);
        // Scales all three axes evenly by tempSize.
        DisplayModelManager.instance.displayInfoX.monsterModelDisplayInfo.modelScale = new Vector3(tempSize, tempSize, tempSize);
    }
}
