/*
 * Shows either one model, a three-hero team lineup, or one of two prefab props, together with a
 * background, a stand stage and two cameras. Callers use static methods that all act on the single
 * live component held in instance. ShowModel picks a preset through GetDisplayInfo. SetDisplayInfo
 * then sets up the cameras, stage and positions, and starts an asynchronous background load whose
 * result arrives in LoadBackgroundDone. The static modelDisplayInfo and bgTextureAssetName track
 * the current preset and the loaded background, so ReleaseBgTexture can hand the background back.
 * Release undoes everything and switches both cameras off.
 */
using UnityEngine;

/// <summary>
/// 模型和背景显示管理类
/// </summary>
public class DisplayModelManager : MonoBehaviour {
    /// <summary>
    /// 模型显示参数配置数组
    /// </summary>
    public DisplayModelDisplayInfo displayInfoX;

    /// <summary>
    /// 渲染提相机
    /// </summary>
    public Camera renderCamera;
    /// <summary>
    /// 只渲染背景的相机
    /// </summary>
    public Camera renderCameraJustBg;

    /// <summary>
    /// 渲染贴图
    /// </summary>
    public RenderTexture renderTexture;
    /// <summary>
    /// 模型
    /// </summary>
    public DisplayModelController showModelCtrl;
    /// <summary>
    /// 组队界面显示的多个模型
    /// </summary>
    public DisplayModelController[] competitionHeroModelArray;
    /// <summary>
    /// 模型，背景，地台的父节点
    /// </summary>
    public GameObject showModelRoot;
    /// <summary>
    /// 背景贴图
    /// </summary>
    public MeshRenderer bgRender;

    /// <summary>
    /// Moved onto the model by SetModel_Stage_Camera_Pos for hero, formation and pet presets, and
    /// cleared in Clear together with recruitEffect.
    /// </summary>
    public UIParticleEffect heroLevelUpEffect;

    public UIParticleEffect recruitEffect;
    public UIParticleEffect logineEffect;

    /// <summary>
    /// 高品质场景时的对象
    /// </summary>
    public GameObject highQualityModelScene;
    /// <summary>
    /// 高品质场景时的地台对象
    /// </summary>
    public GameObject highQualityModelStandStage;

    /// <summary>
    /// 签筒对象
    /// </summary>
    private GameObject qianTongObject;
    /// <summary>
    /// 摇色子对象
    /// </summary>
    private GameObject shaiZiObject;
    /// <summary>
    /// 组队界面用到的多个地台
    /// </summary>
    private GameObject[] competitionHeroStageArray;

    /// <summary>
    /// 背景模型包名
    /// </summary>
    private static string bgTextureAssetName;


    /// <summary>
    /// Preset currently applied. SetDisplayInfo compares it by reference to decide whether the
    /// background must be reloaded, and LoadBackgroundDone checks it for null when a load finishes.
    /// </summary>
    private static ModelDisplayInfo modelDisplayInfo = null;
    /// <summary>
    /// Counts DestoryModel calls. ShowModel resets it once it exceeds 4, so the first ShowModel
    /// after five or more destroys forces an asset unload and a garbage collection.
    /// </summary>
    private static int unloadCount;

    public static UnityEngine.Object modelpreload;
    /// <summary>
    /// 实例对象
    /// </summary>
    public static DisplayModelManager instance;

    /// <summary>
    /// Registers this component as the static instance that every static method works on; a later
    /// Awake on another copy replaces it.
    /// </summary>
    public void Awake() {
        instance = this;
    }
    
    /// <summary>
    /// Releases everything while instance still points here, then clears it, so the static methods
    /// that check for null return early afterwards.
    /// </summary>
    void OnDestroy() {
        Release();
        instance = null;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public static void Release() {
        if (instance == null) {
            return;
        }

        // Order: hide the root and clear effects, destroy the single model (which also adds to
        // unloadCount), hand back the background, then destroy both props, the team heroes and the
        // stage.
        Clear();
        DestoryModel();
        ReleaseBgTexture();

        ReleaseQianTong();
        ReleaseShaiZi();
        ReleaseCompetitionHeros();
        ReleaseStandStage();

        // The lit high-quality scene is switched off only if it is active. ReleaseCamera then
        // disables both cameras, which the prop and team release calls above have already done.
        if (instance.highQualityModelScene.activeSelf) {
            instance.highQualityModelScene.SetActive(false);
        }
        ReleaseCamera();
    }

    /// <summary>
    /// 清空显示
    /// </summary>
    private static void Clear() {
        if (instance == null) {
            return;
        }

        // Hiding the shared root hides the model, props and background children at once; the two
        // effects are cleared separately.
        instance.showModelRoot.SetActive(false);
        instance.heroLevelUpEffect.Clear();
        instance.recruitEffect.Clear();
    }
    /// <summary>
    /// 释放背景
    /// </summary>
    private static void ReleaseBgTexture() {
        if (instance == null) {
            return;
        }

        if (instance.bgRender == null) {
            return;
        }

        if (instance.bgRender.material == null) {
            return;
        }        
        instance.bgRender.material.mainTexture = null;
        // Clearing the cached preset makes a pending LoadBackgroundDone discard its result, and
        // makes the next SetDisplayInfo reload a background.
        modelDisplayInfo = null;
        if (bgTextureAssetName != null) {
            // Hands back the reference taken when the background finished loading. The name is
            // then nulled so a second release does not hand it back twice.
            AssetBundleLoader.RemoveAssetRefCount(bgTextureAssetName, true);
            bgTextureAssetName = null;
        }
    }
    /// <summary>
    /// 释放地台
    /// </summary>
    private static void ReleaseStandStage() {
        // Once the stage is destroyed, SetDisplayInfo builds a fresh one from Resources the next
        // time a preset has showStage set.
        if (instance.highQualityModelStandStage != null) {
            Destroy(instance.highQualityModelStandStage);
            instance.highQualityModelStandStage = null;
        }
    }

    /// <summary>
    /// 释放相机
    /// </summary>
    private static void ReleaseCamera() {
        instance.renderCamera.gameObject.SetActive(false);
        instance.renderCameraJustBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// 销毁当前显示的模型
    /// </summary>
    public static void DestoryModel() {
        // Euler angles are reset to zero so the next model starts from the default facing.
        instance.showModelCtrl.Release();
        instance.showModelCtrl.transform.localEulerAngles = Vector3.zero;
        unloadCount++;
    }

    /// <summary>
    /// 显示模型
    /// </summary>
    /// <param name="modelID">模型编号</param>
    /// <param name="niceModel">是否高质量模型</param>
    /// <param name="displayType">显示类型</param>
    /// <param name="callback">显示完成时的回调</param>
    public static void ShowModel(int modelID, bool niceModel, EmModelDisplayType displayType = EmModelDisplayType.Normal, CheckModelAnimTime callback = null) {
        if (instance == null || !instance.gameObject.activeInHierarchy) {
            return;
        }

        // Normal, and any type without a case, gives a null preset. SetDisplayInfo then only hides
        // the background, and LoadModel below receives whatever preset was cached before.
        ModelDisplayInfo displayInfo = GetDisplayInfo(displayType);
        SetDisplayInfo(displayInfo);


        if (modelID > 0) {
            instance.showModelRoot.SetActive(true);
            instance.showModelCtrl.shadername = string.Empty;
            instance.showModelCtrl.LoadModel(modelID, modelDisplayInfo, niceModel, callback);
        }

        // Example: after five DestoryModel calls unloadCount is 5, so this call unloads
        // unreferenced assets, runs a full collection and restarts the count at 0.
        if (unloadCount > 4) {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        // Every other type is reset to unit scale and no rotation, so a formation pet's shrunken,
        // turned transform does not carry over to the next model.
        if (displayType == EmModelDisplayType.FormationPetDisplayInfo) {
            //  显示阵容中的小兽时，需要设置transform才能正常显示
            instance.showModelCtrl.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            instance.showModelCtrl.transform.localEulerAngles = new Vector3(0, -40, 0);
        } else {
            instance.showModelCtrl.transform.localScale = Vector3.one;
            instance.showModelCtrl.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// 设置显示参数
    /// </summary>
    /// <param name="_displayInfo">模型显示参数数据</param>
    private static void SetDisplayInfo(ModelDisplayInfo _displayInfo) {
        // While the manager object is inactive in the hierarchy nothing is applied, and the preset
        // is not cached.
        if (instance == null || !instance.gameObject.activeInHierarchy) {
            return;
        }

        //  清空
        if (_displayInfo == null) {
            instance.bgRender.gameObject.SetActive(false);
            return;
        }

        //  显示地台
        if (_displayInfo.showStage && instance.highQualityModelStandStage == null) {
            GameObject stage = Resources.Load("HighQualityModelStandStage") as GameObject;
            if (stage != null) {
                GameObject stageObject = Instantiate(stage) as GameObject;
                stageObject.transform.parent = instance.highQualityModelScene.transform;
                stageObject.transform.localPosition = Vector3.zero;
                if (_displayInfo.displayType == EmModelDisplayType.PetModelDisplayInfo) {
                    stageObject.transform.localScale = Vector3.one * 1.2f;
                } else {
                    stageObject.transform.localScale = Vector3.one;
                }
                instance.highQualityModelStandStage = stageObject;
                // Unloads assets nothing references any more; this runs only after the stage copy
                // has been made.
                Resources.UnloadUnusedAssets();
            }
        }

        instance.highQualityModelScene.SetActive(_displayInfo.enableLight);//开灯

        //  set render camera
        instance.renderCamera.gameObject.SetActive(true);
        // Both projection settings are copied from the preset, and the orthographic flag decides
        // which one Unity uses. DoCameraAdaption may later overwrite the orthographic size.
        instance.renderCamera.orthographic = _displayInfo.cameraOrthographic;
        instance.renderCamera.orthographicSize = _displayInfo.cameraOrthographicSize;
        instance.renderCamera.fieldOfView = _displayInfo.cameraFieldOfView;
        instance.renderCamera.transform.localPosition = _displayInfo.cameraPos;
        instance.renderCamera.transform.localEulerAngles = _displayInfo.cameraRotation;

        //单独为BG设置一个相机
        instance.renderCameraJustBg.gameObject.SetActive(_displayInfo.cameraSplitBg);
        // With a split background, the main camera draws only the RenderTexture layer into
        // cameraMainCameraRect and clears depth alone, so the picture from the background camera
        // stays underneath.
        if (_displayInfo.cameraSplitBg) {
            instance.renderCamera.rect = _displayInfo.cameraMainCameraRect;
            instance.renderCamera.cullingMask = LayerMask.GetMask(new string[] { "RenderTexture" });
            instance.renderCamera.clearFlags = CameraClearFlags.Depth;

            instance.renderCameraJustBg.orthographic = _displayInfo.cameraOrthographic;
            instance.renderCameraJustBg.orthographicSize = _displayInfo.cameraOrthographicSize;
            instance.renderCameraJustBg.fieldOfView = _displayInfo.cameraFieldOfView;
            instance.renderCameraJustBg.transform.localPosition = new Vector3(0, 0, _displayInfo.cameraPos.z);//只有Z值一样即可。但是Z值不一样，BG相机会多贴图出去。
            instance.renderCameraJustBg.transform.localEulerAngles = _displayInfo.cameraRotation;
        } else {
            // Without a split, one full-viewport camera clears to a solid colour and draws both
            // the model layer and the background layer.
            instance.renderCamera.rect = new Rect(0f, 0f, 1f, 1f);
            instance.renderCamera.cullingMask = LayerMask.GetMask(new string[] { "RenderTexture", "RenderTextureBg" });
            instance.renderCamera.clearFlags = CameraClearFlags.SolidColor;
        }

        instance.showModelRoot.SetActive(true);

        //设置摆放模型的相机放置的位置(通过插值处理放置到最佳位置)
        instance.SetModel_Stage_Camera_Pos(_displayInfo);


        // Rendering into renderTexture skips screen adaptation. Drawing straight to the screen
        // fits the orthographic size to the background in DoCameraAdaption.
        if (_displayInfo.cameraRenderToTexture) {
            instance.renderCamera.targetTexture = instance.renderTexture;
        } else {
            instance.renderCamera.targetTexture = null;
            instance.DoCameraAdaption(_displayInfo.bgSize, _displayInfo);
        }

        //显示参数变化时重新加载背景
        if (_displayInfo != modelDisplayInfo) {
            ReleaseBgTexture();
            modelDisplayInfo = _displayInfo;
            // The load is asynchronous, and LoadBackgroundDone applies the texture only if a
            // preset is still cached when it arrives. An empty bgName leaves the renderer with no
            // texture, because ReleaseBgTexture has just cleared it.
            if (modelDisplayInfo != null && !string.IsNullOrEmpty(modelDisplayInfo.bgName)) {
                AssetBundleLoader.GetInstance().LoadAsset(modelDisplayInfo.bgName, instance.LoadBackgroundDone);
            }
        }
    }
    
    /// <summary>
    /// 背景模型加载完成时的回调
    /// </summary>
    /// <param name="assetName"></param>
    private void LoadBackgroundDone(string assetName) {
        // A release between the request and its completion has cleared the preset, so the
        // reference from this load is handed straight back.
        if (modelDisplayInfo == null) {
            AssetBundleLoader.RemoveAssetRefCount(assetName, true);
            return;
        }
        // The name is stored before the type check, so ReleaseBgTexture hands the reference back
        // even when the asset is not a Texture2D.
        bgTextureAssetName = assetName;
        Texture2D backgroundTexture = AssetBundleLoader.assets[assetName] as Texture2D;
        if (backgroundTexture != null) {
            bgRender.material.mainTexture = backgroundTexture;
            bgRender.gameObject.transform.localPosition = modelDisplayInfo.bgPos;
            bgRender.gameObject.transform.localScale = modelDisplayInfo.bgSize;
            bgRender.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 显示签筒
    /// </summary>
    /// <returns>签筒调用者可以在下面播放动画和粒子</returns>
    public static GameObject ShowQianTong()
    {
        // The prop is created only once, and later calls return the existing object. Before it is
        // created, the single model and the background are cleared so the prop shows alone under
        // the shared root.
        if (instance != null && instance.qianTongObject == null) {
            GameObject qianTongPrefab = Resources.Load("GameCtrl/QianTongModel") as GameObject;
            // A missing prefab returns null and leaves the current display as it is.
            if (qianTongPrefab == null) {
                return null;
            }

            DestoryModel();
            ReleaseBgTexture();

            instance.qianTongObject = Instantiate(qianTongPrefab) as GameObject;
            instance.qianTongObject.transform.parent = instance.showModelRoot.transform;
            instance.showModelRoot.SetActive(true);
        }
        return instance.qianTongObject;
    }

    /// <summary>
    /// 释放签筒
    /// </summary>
    public static void ReleaseQianTong() {
        if (instance.qianTongObject != null) {
            Destroy(instance.qianTongObject);
            instance.qianTongObject = null;
        }

        // Also switches both cameras off. Anything that shares them stops rendering until
        // SetDisplayInfo turns the main camera back on.
        ReleaseCamera();
    }

    /// <summary>
    /// 显示抽签骰子 
    /// </summary>
    /// <returns></returns>
    public static GameObject ShowShaiZi() {
        // Same flow as ShowQianTong, with its own prefab and field. Creating the dice does not
        // release the lot pot, so both can exist under the root.
        if (instance != null && instance.shaiZiObject == null) {
            GameObject shaiZiPrefab = Resources.Load("GameCtrl/ShaiZiModel") as GameObject;
            if (shaiZiPrefab == null) {
                return null;
            }

            DestoryModel();
            ReleaseBgTexture();

            instance.shaiZiObject = Instantiate(shaiZiPrefab) as GameObject;
            instance.shaiZiObject.transform.parent = instance.showModelRoot.transform;
            instance.showModelRoot.SetActive(true);
        }
        return instance.shaiZiObject;
    }

    /// <summary>
    /// 释放骰子
    /// </summary>
    public static void ReleaseShaiZi() {
        if (instance == null) {
            return;
        }
        if (instance.shaiZiObject != null) {
            Destroy(instance.shaiZiObject);
            instance.shaiZiObject = null;
        }

        ReleaseCamera();
    }

   
    /// <summary>
    /// 组队界面显示模型
    /// </summary>
    /// <param name="hero1">左上</param>
    /// <param name="hero2">中上</param>
    /// <param name="hero3">右上</param>
    public static void ShowCompetitionHero(int hero1, int hero2, int hero3) {
        if (instance == null) {
            return;
        }
        // Needs at least three controllers, one per slot; with fewer, the call does nothing.
        if (instance.competitionHeroModelArray.Length < 3) {
            return;
        }

        instance.showModelRoot.SetActive(true);

        // Cameras, stage and background all follow the Top1 preset. Top2 and Top3 supply only the
        // model position and load settings for their own slots.
        SetDisplayInfo(instance.displayInfoX.competitionDisplayInfoTop1);
        
        HeroTemplateVO heroTemplateVO = null;

        // An id of 0 or below hides the slot. An id with no template leaves the slot active
        // without loading or moving it.
        if (hero1 > 0) {
            instance.competitionHeroModelArray[0].gameObject.SetActive(true);
            heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(hero1);
            if (heroTemplateVO != null) {
                instance.competitionHeroModelArray[0].transform.localPosition = instance.displayInfoX.competitionDisplayInfoTop1.modelPosition;
                // Passes true in the position where ShowModel passes niceModel, and gives no
                // callback.
                instance.competitionHeroModelArray[0].LoadModel(heroTemplateVO.model, instance.displayInfoX.competitionDisplayInfoTop1, true);
            }
        } else {
            instance.competitionHeroModelArray[0].gameObject.SetActive(false);
        }


        if (hero2 > 0) {
            instance.competitionHeroModelArray[1].gameObject.SetActive(true);
            heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(hero2);
            if (heroTemplateVO != null) {
                instance.competitionHeroModelArray[1].transform.localPosition = instance.displayInfoX.competitionDisplayInfoTop2.modelPosition;
                instance.competitionHeroModelArray[1].LoadModel(heroTemplateVO.model, instance.displayInfoX.competitionDisplayInfoTop2, true);
            }
        } else {
            instance.competitionHeroModelArray[1].gameObject.SetActive(false);
        }


        if (hero3 > 0) {
            instance.competitionHeroModelArray[2].gameObject.SetActive(true);
            heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(hero3);
            if (heroTemplateVO != null) {
                instance.competitionHeroModelArray[2].transform.localPosition = instance.displayInfoX.competitionDisplayInfoTop3.modelPosition;
                instance.competitionHeroModelArray[2].LoadModel(heroTemplateVO.model, instance.displayInfoX.competitionDisplayInfoTop3, true);
            }
        } else {
            instance.competitionHeroModelArray[2].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 释放组队界面的模型
    /// </summary>
    public static void ReleaseCompetitionHeros() {
        if (instance == null) {
            return;
        }
        // Releases every controller in the array, not only the first three.
        for (int i = 0; i < instance.competitionHeroModelArray.Length; i++) {
            instance.competitionHeroModelArray[i].Release();
        }
        // Stages are destroyed and the array is dropped; a null array is skipped.
        if (instance.competitionHeroStageArray != null) {
            for (int i = 0; i < instance.competitionHeroStageArray.Length; i++) {
                Destroy(instance.competitionHeroStageArray[i]);
            }
        }

        instance.competitionHeroStageArray = null;

        ReleaseBgTexture();

        ReleaseCamera();
    }
    /// <summary>
    /// 获取显示参数对象
    /// </summary>
    /// <param name="displayType">参数对象类型</param>
    /// <returns>参数对象</returns>
    private static ModelDisplayInfo GetDisplayInfo(EmModelDisplayType displayType) {
        // Types without a case, including Normal, return null.
        ModelDisplayInfo displayInfo = null;
        switch (displayType) {
            case EmModelDisplayType.HeroPanelHeroDisplayInfo:
                displayInfo = instance.displayInfoX.heroPanelHeroDisplayInfo;
                break;
            case EmModelDisplayType.FormationHeroDisplayInfo:
            case EmModelDisplayType.FormationPetDisplayInfo:// 阵容中武将、守护兽选择界面需要用同样的模型参数
                displayInfo = instance.displayInfoX.formationHeroDisplayInfo;
                break;
            case EmModelDisplayType.PetModelDisplayInfo:
                displayInfo = instance.displayInfoX.petModelDisplayInfo;
                break;
            case EmModelDisplayType.RecruitModelDisplayInfo:
                displayInfo = instance.displayInfoX.recruitModelDisplayInfo;
                break;
            case EmModelDisplayType.WorldBossModelDisplayInfo:
                displayInfo = instance.displayInfoX.worldBossModelDisplayInfo;
                break;
            case EmModelDisplayType.LimitRecruitHeroDisplayInfo:
                displayInfo = instance.displayInfoX.limitRecruitHeroDisplayInfo;
                break;
            case EmModelDisplayType.MonsterModelDisplayInfo:
                displayInfo = instance.displayInfoX.monsterModelDisplayInfo;
                break;
            case EmModelDisplayType.ArmyBossModelDisplayInfo:
                displayInfo = instance.displayInfoX.armyBossModelDisplayInfo;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop1:
                displayInfo = instance.displayInfoX.competitionDisplayInfoTop1;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop2:
                displayInfo = instance.displayInfoX.competitionDisplayInfoTop2;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop3:
                displayInfo = instance.displayInfoX.competitionDisplayInfoTop3;
                break;
            case EmModelDisplayType.haremDisplayInfo:
                displayInfo = instance.displayInfoX.haremDisplayInfo;
                break;
            case EmModelDisplayType.LoginLvBuDisplayInfo:
                displayInfo = instance.displayInfoX.loginLvBuDisplayInfo;
                break;
            default:
                break;

        }

        // The preset's animationArray is overwritten in place from its animationOrder, so every
        // later user of that preset sees the chosen array. Orders without a case keep the array
        // already stored.
        if (displayInfo != null) {
            switch (displayInfo.animationOrder) {
                case EmModelAnimationOrder.DaiJi:
                    displayInfo.animationArray = ModelDisplayInfo.animationArrayB;
                    break;
                case EmModelAnimationOrder.ZhanDouDaiJi:
                    displayInfo.animationArray = ModelDisplayInfo.animationArrayC;
                    break;
                case EmModelAnimationOrder.DaiJi_GongJi:
                    displayInfo.animationArray = ModelDisplayInfo.animationArrayD;
                    break;
                case EmModelAnimationOrder.ChuSheng_DaiJi_ZhanDouDaiji:
                    displayInfo.animationArray = ModelDisplayInfo.animationArrayA;
                    break;
                default:
                    break;
            }
        }
        return displayInfo;
    }


    /// <summary>
    /// 设置模型、地台、相机的位置(通过插值处理放置到最佳位置)
    /// </summary>
    /// <param name="_displayInfo">模型显示参数对象</param>
    private void SetModel_Stage_Camera_Pos(ModelDisplayInfo _displayInfo) {
        // ratio is 0 on a 4:3 screen and about 1 on 16:9: (1.7778 − 1.3333) × 2.25 ≈ 1.0.
        // Vector3.Lerp clamps it, so narrower screens get the 4_3 values and wider screens get the
        // full values.
        float ratio = (Screen.width / (float)Screen.height - 1.33333f) * 2.25f;
        //相机贴图
        if (_displayInfo.interCameraPos) {
            // cameraPos has already been applied by SetDisplayInfo, so only presets with
            // interCameraPos replace it with the blended position.
            renderCamera.transform.localPosition = Vector3.Lerp(_displayInfo.cameraPos4_3, _displayInfo.cameraPos, ratio);
        }

        if (_displayInfo.interModelPos) {
            instance.showModelCtrl.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, ratio);
        } else {
            instance.showModelCtrl.transform.localPosition = _displayInfo.modelPosition;
        }

        // Applies only when a stage exists. The stage's scale and position come from the preset,
        // replacing the scale set when the stage was created.
        if (instance.highQualityModelStandStage != null) {
            if (_displayInfo.interStagePos) {
                instance.highQualityModelStandStage.transform.localScale = Vector3.Lerp(_displayInfo.stageScale4_3, _displayInfo.stageScale, ratio);
                instance.highQualityModelStandStage.transform.localPosition = Vector3.Lerp(_displayInfo.stagePos4_3, _displayInfo.stagePos, ratio);
            } else {
                instance.highQualityModelStandStage.transform.localScale = _displayInfo.stageScale;
                instance.highQualityModelStandStage.transform.localPosition = _displayInfo.stagePos;
            }
        }


        //升级特效需要用到的像素位置、旋转值
        if (_displayInfo.displayType == EmModelDisplayType.HeroPanelHeroDisplayInfo ||
            _displayInfo.displayType == EmModelDisplayType.FormationHeroDisplayInfo ||
            _displayInfo.displayType == EmModelDisplayType.PetModelDisplayInfo) {
            // The level-up effect follows the model's position only for these three types; for
            // other types it stays where it was.
            if (_displayInfo.interModelPos) {
                instance.heroLevelUpEffect.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, ratio);
            } else {
                instance.heroLevelUpEffect.transform.localPosition = _displayInfo.modelPosition;
            }
        }

    }


    /// <summary>
    /// 相机根据背景大小来做调整
    /// </summary>
    /// <param name="bgSize">背景的大小</param>
    /// <param name="_displayInfo">模型显示参数数据</param>
    private void DoCameraAdaption(Vector3 bgSize, ModelDisplayInfo _displayInfo) {

        //Render Texture
        if (renderCamera.orthographic) {


            // Fits the view so the background covers the screen: a screen narrower than the
            // background matches its height, a wider one matches its width. Example: a 20×10
            // background on 16:9 (1.78 < 2) gives size 5; on a 2.4 screen the size is 20 ÷ 2.4 ÷ 2
            // ≈ 4.17.
            if (Screen.width / (float)Screen.height < bgSize.x / bgSize.y) {
                renderCamera.orthographicSize = bgSize.y * 0.5f;
            } else {
                renderCamera.orthographicSize = (bgSize.x * Screen.height / Screen.width) * 0.5f;
            }

            // Competition Fix
            if (_displayInfo.displayType == EmModelDisplayType.competitionDisplayInfoTop1) {
                // Puts the bottom of the view at bgPos.y minus half the background height. With
                // height 10 and size 4.17, deltaY is 0.83, the camera y is bgPos.y − 0.83, and the
                // bottom is bgPos.y − 5.
                float deltaY = bgSize.y * 0.5f - renderCamera.orthographicSize;
                Vector3 position = renderCamera.transform.localPosition;
                position.y = _displayInfo.bgPos.y - deltaY;
                renderCamera.transform.localPosition = position;
            }
        }
    }
    /// <summary>
    /// Whethers the could show bloom.
    /// </summary>
    /// <returns><c>true</c>, if could show bloom was shoulded, <c>false</c> otherwise.</returns>
    static private bool CouldShowBloom()
    {
        return false;

    }
}
