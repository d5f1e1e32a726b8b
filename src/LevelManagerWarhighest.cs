/*
 * Drives the weekly boss showcase scene: it loads one boss model per display slot through the
 * asset bundle loader, then greys out or animates each model by whether its level is open.
 * CreateBosses starts the loads. Each load completion records the bundle name and sets a bit in a
 * pending mask that Update drains one boss per frame. Bundle references are held until the next
 * CreateBosses or Release, and a return to the city waits in Update until loading has finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManagerWarhighest : LevelManagerBase
{
    public static LevelManagerWarhighest instance = null;
    /// <summary>
    /// Indexed by display slot 0–6, matching EnhanceShow.instance.modelList and the list from
    /// WarhighestDataCenter.GetCurweekend().
    /// </summary>
    private GameObject[] bossModelList = new GameObject[7];
    private bool isBackToCity;
    /// <summary>
    /// Bundle names whose reference count this level holds, per slot; ReleaseBossAssetBundleRef
    /// drops each non-null one and clears it.
    /// </summary>
    private string[] bossAssetBundleNames = new string[7];
    /// <summary>
    /// Bit i is set while the model for slot i is loading; CreateBosses refuses to rebuild while
    /// any bit is set.
    /// </summary>
    private int loadingBosses = 0;
    private WarhighestPveUIpanel warhighestmainPanel;
    /// <summary>
    /// Bit i marks a loaded model in slot i whose grey state Update has not applied yet.
    /// </summary>
    private int setModeGrayFlag = 0;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Opens the weekly PvE main panel and keeps a typed reference for SelectedOnLevel.
    /// </summary>
    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
        warhighestmainPanel = UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestPveUIpanel") as WarhighestPveUIpanel;
    }

    /// <summary>
    /// Also clears the static instance and releases every boss bundle reference, so no model asset
    /// stays counted after the level ends.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);
        instance = null;
        ReleaseBossAssetBundleRef();
    }

    /// <summary>
    /// Nulling each name after its ref-count drop means a second call does nothing, so CreateBosses
    /// and Release can both call it.
    /// </summary>
    private void ReleaseBossAssetBundleRef()
    {
        for (int i = 0; i < bossAssetBundleNames.Length; i++)
        {
            if (bossAssetBundleNames[i] != null)
            {
                AssetBundleLoader.RemoveAssetRefCount(bossAssetBundleNames[i]);
                bossAssetBundleNames[i] = null;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Plays background track 100005 and starts loading the boss models.
    /// </summary>
    public override void StartLevel()
    {
        AudioMgr.PlayBackGround(100005);
        Debug.Log("open main panel here");
        CreateBosses();
    }

    public void Update()
    {
        // Picks the lowest set bit as bossIndex. When the branches for bits 4–6 are reached, the
        // lower bits they also mask are already known to be clear, so the result is still the
        // lowest set bit. Example: flag 0b0100100 gives 2; once slot 2 is handled, it gives 5.
        if (setModeGrayFlag > 0)
        {
            int bossIndex = 0;
            if ((setModeGrayFlag & 1) == 1)
            {
                bossIndex = 0;
            }
            else if ((setModeGrayFlag & 2) == 2)
            {
                bossIndex = 1;
            }
            else if ((setModeGrayFlag & 4) == 4)
            {
                bossIndex = 2;
            }
            else if ((setModeGrayFlag & 8) == 8)
            {
                bossIndex = 3;
            }
            else if ((setModeGrayFlag & (16 | 4 | 2)) == 16)
            {
                bossIndex = 4;
            }
            else if ((setModeGrayFlag & (32 | 16 | 2)) == 32)
            {
                bossIndex = 5;
            }
            else if ((setModeGrayFlag & (64 | 32 | 4)) == 64)
            {
                bossIndex = 6;
            }

            // The bit is cleared only once the model exists, so a slot without a model is tried
            // again next frame. The model is greyed when that week's entry has isOpen == 0.
            if (bossModelList[bossIndex] != null)
            {
                setModeGrayFlag &= ~(1 << bossIndex);
                List<WarhighestBean> tmpList = WarhighestDataCenter.GetCurweekend();
                SetModelGray(tmpList[bossIndex].isOpen == 0, bossIndex);
            }
        }

        // The scene switch waits until the bundle loader reports all loads done and no loading
        // screen is active, then clears the flag so it fires once.
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver() && !LoadingManager.IsLoading())
        {
            isBackToCity = false;
            Debug.Log("close main panel here");
            Main.StartCityScene();
        }
    }

    /// <summary>
    /// Rebuilds every boss model: destroys the old ones, drops their bundle refs, then starts one
    /// load per slot. The number of slots is the smaller of the week's boss count and the number of
    /// display positions. A boss whose template is missing leaves its slot empty.
    /// </summary>
    public void CreateBosses()
    {
        // The mask is logged in binary, e.g. 101 means slots 0 and 2 are still loading.
        if (loadingBosses > 0)
        {
            Debug.Log("bosses is creating: " + System.Convert.ToString(loadingBosses, 2));
            return;
        }

        // delete old
        for (int i = 0; i < bossModelList.Length; i++)
        {
            if (bossModelList[i] != null)
            {
                Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }

        // release old assets
        ReleaseBossAssetBundleRef();

        // create new
        if (EnhanceShow.instance == null || EnhanceShow.instance.modelList.Count == 0)
        {
            Debug.LogError("There is no model pos to show bosses");
            return;
        }

        List<WarhighestBean> tmpList = WarhighestDataCenter.GetCurweekend();
        if (tmpList.Count > 0)
        {
            // With 5 weekly bosses and 7 display positions, only slots 0–4 are loaded.
            for (int i = 0; i < tmpList.Count && i < EnhanceShow.instance.modelList.Count; i++)
            {
                MonsterTemplateVO template = MonsterTemplateVODataCenter.GetTemplateVO(tmpList[i].bossId);
                if (template != null)
                {
                    LoadModel(template.model, i);
                }
            }
        }
        EnhanceShow.instance.OnFrontModelChanged();
    }

    /// <summary>
    /// Loads nothing if modelID is not positive or no bundle name maps to it. Otherwise it marks
    /// the slot as loading and passes the slot's fixed callback.
    /// </summary>
    public void LoadModel(int modelID, int index)
    {
        if (modelID > 0)
        {
            string assetbundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);
            if (!string.IsNullOrEmpty(assetbundleName))
            {
                // Masking with 0x1F keeps the shift count within 0–31 for the int mask.
                loadingBosses |= 1 << (index & 0X1F);
                // The loader callback carries only the asset name, so each slot gets its own
                // method that supplies the index to OnModelLoaded.
                AssetBundleLoader.LoadFileFinish[] loadModelFinshFunc = new AssetBundleLoader.LoadFileFinish[7];
                loadModelFinshFunc[0] = OnBossAModelLoaded;
                loadModelFinshFunc[1] = OnBossBModelLoaded;
                loadModelFinshFunc[2] = OnBossCModelLoaded;
                loadModelFinshFunc[3] = OnBossDModelLoaded;
                loadModelFinshFunc[4] = OnBossEModelLoaded;
                loadModelFinshFunc[5] = OnBossFModelLoaded;
                loadModelFinshFunc[6] = OnBossGModelLoaded;

                AssetBundleLoader.GetInstance().LoadAsset(assetbundleName, loadModelFinshFunc[index]);
            }
        }
    }
    /// <summary>
    /// Each of these seven callbacks forwards to OnModelLoaded with its fixed slot, A = 0 through G
    /// = 6.
    /// </summary>
    public void OnBossAModelLoaded(string assetName)
    {
        OnModelLoaded(0, assetName);
    }

    public void OnBossBModelLoaded(string assetName)
    {
        OnModelLoaded(1, assetName);
    }

    public void OnBossCModelLoaded(string assetName)
    {
        OnModelLoaded(2, assetName);
    }

    public void OnBossDModelLoaded(string assetName)
    {
        OnModelLoaded(3, assetName);
    }

    public void OnBossEModelLoaded(string assetName)
    {
        OnModelLoaded(4, assetName);
    }

    public void OnBossFModelLoaded(string assetName)
    {
        OnModelLoaded(5, assetName);
    }

    public void OnBossGModelLoaded(string assetName)
    {
        OnModelLoaded(6, assetName);
    }

    /// <summary>
    /// Runs when a bundle load finishes. The slot's loading bit is cleared and its name is kept for
    /// release even if the asset is missing, so the reference is still dropped later.
    /// </summary>
    public void OnModelLoaded(int index, string assetName)
    {
        loadingBosses &= ~(1 << (index & 0X1F));
        bossAssetBundleNames[index] = assetName;

        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object obj = AssetBundleLoader.assets[assetName];
            GameObject model = Object.Instantiate(obj) as GameObject;
            // The model is parented under the display position with zero offset, no rotation and a
            // uniform scale of 2.
            model.transform.parent = EnhanceShow.instance.modelList[index].myTrans;
            model.transform.localPosition = Vector3.zero;
            model.transform.localRotation = Quaternion.identity;
            model.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
            bossModelList[index] = model;
            // Marks the slot so Update applies its grey or active look on a later frame.
            setModeGrayFlag |= 1 << (index & 0X1F);
        }
        else
        {
            Debug.LogError(this.gameObject.name + " assets not ContainsKey " + assetName);
        }
    }

    /// <summary>
    /// Returns without effect for an index outside 0–6 or an empty slot.
    /// </summary>
    public void SetModelGray(bool gray, int bossIndex)
    {
        if (bossIndex >= bossModelList.Length || bossIndex < 0)
        {
            return;
        }
        if (bossModelList[bossIndex] == null)
        {
            return;
        }
        // The shader float _IsGray is set to 2 to grey a model and 0 otherwise, on the first
        // material of every skinned and plain mesh renderer under the model.
        float tmpIsGray = 0f;
        if (gray)
        {
            tmpIsGray = 2f;
        }
        Transform tranModel = bossModelList[bossIndex].transform;
        SkinnedMeshRenderer[] smList = tranModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < smList.Length; i++)
        {
            smList[i].materials[0].SetFloat("_IsGray", tmpIsGray);
        }

        MeshRenderer[] meshList = tranModel.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshList.Length; i++)
        {
            meshList[i].materials[0].SetFloat("_IsGray", tmpIsGray);
        }
        // A greyed boss also has all child particle objects deactivated; an open boss instead gets
        // a ModelPose component started with pose 'A'.
        if (gray)
        {
            ParticleSystem[] systems = tranModel.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < systems.Length; i++)
            {
                systems[i].gameObject.SetActive(false);
            }
        }
        else
        {
            ModelPose modelPos = bossModelList[bossIndex].AddComponent<ModelPose>();
            modelPos.StartModelPos('A');
        }

    }

    /// <summary>
    /// Static, so the selection outlives this level object.
    /// </summary>
    static int selectedIndex = 0;
    /// <summary>
    /// Cancels pending bundle loads; the actual scene change happens in Update once loading has
    /// stopped.
    /// </summary>
    public void BackToCity()
    {
        AssetBundleLoader.CancelLoadAsset();
        isBackToCity = true;
    }
    /// <summary>
    /// Updates the panel only when level data exists for the index, but records the selection
    /// either way.
    /// </summary>
    public void SelectedOnLevel(int index)
    {
        WarhighestBean tmpBean = WarhighestDataCenter.GetWarhighestLevelData(index);
        if (tmpBean != null)
        {
            warhighestmainPanel.SetCurLevelInfo(index);
        }
        selectedIndex = index;
    }

    /// <summary>
    /// A click opens the choose panel only on the level already selected; clicking another level
    /// does nothing here.
    /// </summary>
    public void ClickOneLevel(int index)
    {
        if (index == selectedIndex)
        {
            Debug.Log("点击的是选中的关卡");
            UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestChoosePanel", index);
        }
    }
}
