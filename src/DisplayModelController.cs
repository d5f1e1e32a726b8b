/*
 * Shows one model prefab under this object for render-texture display and cycles its animations.
 * LoadModel resolves an asset bundle name, shows a placeholder while the bundle is not yet local,
 * and requests the bundle. OnModelLoaded then swaps in the real prefab through CreateModel, which
 * places it from the ModelDisplayInfo, replaces shaders, sets highlight textures and starts the
 * sequence. Update steps through the ModelAnimation array, and Release destroys the model, drops
 * its bundle reference and also runs on destroy.
 */
using UnityEngine;
/// <summary>
/// 模型展示控制器
/// </summary>
public class DisplayModelController : MonoBehaviour
{
    /// <summary>
    /// resName is the bundle most recently requested; lastResName is set only once that bundle's
    /// prefab is actually shown, so while the placeholder is up it stays null.
    /// </summary>
    public string resName;
    public string lastResName;
    public GameObject modelObj;
    public Texture cubeTexture;
    public Texture flowTexture;
    public string shadername = string.Empty;
    private Animation modelAni;
    private int animationIndex = 0;
    /// <summary>
    /// Seconds left before Update moves to the next animation entry; at zero or below, the next
    /// entry starts.
    /// </summary>
    private float aniDuration = 0;
    private ModelAnimation[] animationArray = null;
    private ModelDisplayInfo textInfo = null;
    private GameObject ButterflyObj = null;
    /// <summary>
    /// Static, so all controllers share the callback passed to the latest LoadModel call.
    /// </summary>
    private static CheckModelAnimTime checkModelAnimTime = null;
    void OnDestroy()
    {
        Release();
    }
    /// <summary>
    /// Counted across all instances and never lowered, so after the fourth release every later
    /// release also calls Resources.UnloadUnusedAssets.
    /// </summary>
    private static int releaseModelCount = 0;
    /// <summary>
    /// 释放显示模型
    /// </summary>
    public void Release()
    {
        if (modelObj != null)
        {
            // Empty when only the placeholder is shown; it came from Resources and holds no bundle
            // reference.
            if (!string.IsNullOrEmpty(lastResName))
            {
                AssetBundleLoader.RemoveAssetRefCount(lastResName, true);
            }
            Destroy(modelObj);
            modelObj = null;
            ++releaseModelCount;
            if (releaseModelCount > 3)
            {
                Resources.UnloadUnusedAssets();
            }
        }
        lastResName = null;
        if (ButterflyObj != null)
        {
            Destroy(ButterflyObj);
        }
    }
    /// <summary>
    /// 加载显示模型
    /// </summary>
    /// <param name="modelID">模型ID</param>
    /// <param name="texture2DInfo">模型展示的配置参数</param>
    public void LoadModel(int modelID, ModelDisplayInfo texture2DInfo, bool niceModel=false,CheckModelAnimTime callback = null)
    {
        textInfo = texture2DInfo;
        checkModelAnimTime = callback;
        if (texture2DInfo != null)
        {
            animationArray = texture2DInfo.animationArray;
        }
        if (modelID > 0)
        {
            string modelName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID,niceModel);
            if (!string.IsNullOrEmpty(modelName))
            {
                if (modelObj != null)
                {
                    // The same bundle is already shown, so it is kept and only the animation
                    // sequence restarts.
                    if (modelName == lastResName)
                    {
                        AniReset();
                        return;
                    }
                    else
                    {
                        Release();
                    }
                }
                resName = modelName;
                // While the bundle must still be fetched, a placeholder prefab from Resources is
                // shown; it is loaded once and cached on DisplayModelManager.
                if (!ResourceManager.GetInstance().CheckTheResExistLocal(resName + ".unity3d"))
                {
                    if (DisplayModelManager.modelpreload == null)
                    {
                        DisplayModelManager.modelpreload = Resources.Load("P_DaiJi01_HD");
                    }
                    CreateModel(DisplayModelManager.modelpreload);
                }
                AssetBundleLoader.GetInstance().LoadAsset(resName, OnModelLoaded);
            }
        }
    }
    /// <summary>
    /// 当模型加载完成时触发
    /// </summary>
    /// <param name="assetName">模型名称</param>
    private void OnModelLoaded(string assetName)
    {
        if (modelObj != null)
        {
            // The requested model is already shown, so the reference count is decremented instead
            // of creating a second copy.
            if(lastResName == resName){
                AssetBundleLoader.RemoveAssetRefCount(lastResName,true);
                return;
            }
            // Anything else on screen, for example the placeholder, is destroyed first.
            Release();
        }
        if (AssetBundleLoader.assets.ContainsKey(resName))
        {
            Object asset = AssetBundleLoader.assets[resName];
            CreateModel(asset);
            lastResName = resName;
        }
    }
    /// <summary>
    /// 实例化Prefab
    /// </summary>
    /// <param name="asset">实例对象</param>
    private void CreateModel(Object asset)
    {
        modelObj = Instantiate(asset, transform.position, transform.rotation) as GameObject;
        modelObj.transform.parent = transform;
        MUtils.SetAllChildLayer(modelObj.transform, LayerMask.NameToLayer("RenderTexture"));
        // textInfo is read here without a check, so LoadModel must have been given a
        // ModelDisplayInfo.
        modelObj.transform.localScale = textInfo.modelScale;
        modelObj.transform.localPosition = Vector3.zero;
        modelObj.transform.localEulerAngles = textInfo.modelRotate;
        if (animationArray != null)
        {
            modelAni = modelObj.GetComponentInChildren<Animation>();
            if (modelAni != null)
            {
                modelAni.Stop();
            }
            animationIndex = 0;
            aniDuration = 0;
        }
        else
        {
            modelAni = null;
            // With no sequence to play, the component is disabled and Update stops running.
            this.enabled = false;
        }
        if (!string.IsNullOrEmpty(shadername))
        {
            SkinnedMeshRenderer[] meshArray = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
            if ( meshArray != null && meshArray.Length > 0 )
            {
                for ( int i = 0; i < meshArray.Length; i++ )
                {
                    if ( meshArray[i].material != null ) {
                        meshArray[i].material.shader = Shader.Find( shadername );
                    }
                    meshArray[i].material.SetFloat("_RimWidth", 0.1f);
                }
            }
        }
        SetHighLight(modelObj);
        // Reports how long the opening lasts: the first clip's length when it is a play-once
        // entry, otherwise a fixed 2.5 seconds.
        if(modelAni != null && animationArray != null && checkModelAnimTime != null)
        {           
            if(modelAni.GetClip(animationArray[0].animtion) != null && animationArray[0].isOnce)
            {
                checkModelAnimTime(modelAni.GetClip(animationArray[0].animtion).length);
            }else
            {
                checkModelAnimTime(2.5f);
            }
        }
    }
    /// <summary>
    /// 设置高光
    /// </summary>
    /// <param name="obj">目标对象</param>
    public void SetHighLight(GameObject obj)
    {
        SkinnedMeshRenderer[] renderList = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer temp in renderList)
        {
            // Only renderers on the Actor/Fantasy shader, which may have been set just above
            // through shadername, get the cube and flow textures.
            if (temp.material.shader.name == "Actor/Fantasy")
            {
                temp.material.SetTexture("_Cube", cubeTexture);
                temp.material.SetTexture("_FlowTex", flowTexture);
            }
        }
    }
    /// <summary>
    /// 设置不同的动画序列
    /// </summary>
    public void SetAnimaArray(ModelAnimation[] array)
    {
        animationArray = array;
        AniReset();
    }
    /// <summary>
    /// 恢复动画初始状态
    /// </summary>
    private void AniReset()
    {
        if (modelAni != null)
        {
            modelAni.Stop();
            aniDuration = 0;
            animationIndex = 0;
        }
    }
    /// <summary>
    /// 添加蝴蝶效果
    /// </summary>
    public void AddButterflyInMode(GameObject butterflyObj)
    {
        // The copy goes on the RenderTexture layer as well, so it appears alongside the model.
        ButterflyObj = Instantiate(butterflyObj) as GameObject;
        ButterflyObj.transform.parent = transform;
        MUtils.SetAllChildLayer(ButterflyObj.transform, LayerMask.NameToLayer("RenderTexture"));
        ButterflyObj.transform.localScale = Vector3.one;
        ButterflyObj.transform.localPosition = Vector3.zero;
    }
    void Update()
    {
        if (modelAni == null)
            return;
        if (aniDuration > 0)
        {
            aniDuration -= Time.deltaTime;
            return;
        }
        ModelAnimation tempAni = animationArray[animationIndex];
        AnimationClip clip = modelAni.GetClip(tempAni.animtion);
        ++animationIndex;
        // Wrapping skips entry 0 when it is a play-once intro. With animationArrayA, ChuSheng01
        // plays once, then DaiJi01 and ZhanDouDaiJi01 alternate for 4 seconds each, with the index
        // going 1, 2, 1, 2.
        if (animationIndex >= animationArray.Length)
        {
            if (animationArray[0].isOnce && animationArray.Length > 1)
            {
                animationIndex = 1;
            }
            else
            {
                animationIndex = 0;
            }
        }
        // The index has already advanced and aniDuration is still zero, so a missing clip is
        // skipped and the next entry is tried on the next frame.
        if (clip == null)
            return;
        modelAni.PlayQueued(tempAni.animtion);
        // A time of 0 plays the clip once and waits its full length; any other value loops the
        // clip for that many seconds.
        if (tempAni.time == 0)
        {
            modelAni.wrapMode = WrapMode.Once;
            aniDuration = clip.length;
        }
        else
        {
            modelAni.wrapMode = WrapMode.Loop;
            aniDuration = tempAni.time;
        }
    }
}
