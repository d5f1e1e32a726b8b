/*
 * Runs the infinite tower scene. StartLevel opens the tower panel and calls the data center's
 * CreateBossModels, and CreateBosses rebuilds up to three boss models, one per tower mark. Each
 * boss loads asynchronously through its own callback, which forwards its slot index to
 * OnModelLoaded. Two bit masks carry state between these calls and Update. loadingBosses holds a
 * bit per boss still loading and blocks a new CreateBosses. setModeGrayFlag holds a bit per loaded
 * boss whose gray state Update has yet to apply. BackToCity cancels the loads and lets Update move
 * to the city once loading has settled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LevelManagerInfiniteTower : LevelManagerBase
{
    int loadingBosses = 0; // bitwise bool index with 32 max
    bool isBackToCity = false;
    public static LevelManagerInfiniteTower instance;
    /// <summary>
    /// Both arrays are indexed by boss slot 0 to 2, matching towerMarkList positions. The bundle
    /// names are kept so their asset references can be dropped later.
    /// </summary>
    GameObject[] bossModelList = new GameObject[3];
    string[] bossAssetBundleNames = new string[3];
    int setModeGrayFlag = 0; // bitwise bool index with 32 max

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        // instance is cleared here as well as in OnDestroy.
        instance = null;
        ReleaseBossAssetBundleRef();
    }

    /// <summary>
    /// Drops one reference per stored bundle name and nulls the slot, so a second call skips it. It
    /// then unloads unused assets.
    /// </summary>
    void ReleaseBossAssetBundleRef()
    {
        for (int i = 0; i < bossAssetBundleNames.Length; ++i)
        {
            if (bossAssetBundleNames[i] != null)
            {
                AssetBundleLoader.RemoveAssetRefCount(bossAssetBundleNames[i], true);
                bossAssetBundleNames[i] = null;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    public override void StartLevel()
    {
        InfiniteTowerDataCenter.isGoingToFight = false;
        AudioMgr.PlayBackGround(100005);        //无限塔背景音乐
        UIPanelManagerLocal.instance.OpenPanel("City/InfiniteTowerPanel");
        InfiniteTowerDataCenter.CreateBossModels();
    }

    /// <summary>
    /// Applies at most one pending gray state per frame, lowest slot first. For example, flag 6
    /// (slots 1 and 2) handles slot 1 and leaves 4. Slot i is shown in color only when i + 1 equals
    /// climbInfo.pass, so with pass 2, slot 1 is colored and slot 2 is gray.
    /// </summary>
    public void Update()
    {
        if (setModeGrayFlag > 0)
        {
            int bossIndex = 0;
            if ((setModeGrayFlag & 1) == 1)
                bossIndex = 0;
            else if ((setModeGrayFlag & 2) == 2)
                bossIndex = 1;
            else if ((setModeGrayFlag & 4) == 4)
                bossIndex = 2;
                
            if (bossModelList[bossIndex] != null)
            {
                setModeGrayFlag &= ~(1 << bossIndex);
                SetModelGray(((bossIndex + 1) != InfiniteTowerDataCenter.climbInfo.pass), bossIndex);
            }
        }        

        // The city switch waits until the loader reports all loads over and no loading is in
        // progress. The flag is then cleared, so the switch happens once.
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver() && LoadingManager.IsLoading() == false)
        {
            isBackToCity = false;

            UIPanelManagerLocal.instance.ClosePanel("City/InfiniteTowerPanel", true);

            Main.StartCityScene();
        }
    }

    /// <summary>
    /// Does not run while any boss bit is still loading and logs the mask in binary instead.
    /// Otherwise it destroys the old models and references. It then either hides every mark's
    /// parent when lastresult is 0, or shows them and loads the remaining bosses.
    /// </summary>
    public void CreateBosses()
    {
        if (loadingBosses > 0)
        {
            Debug.Log("bosses is creating: " + Convert.ToString(loadingBosses, 2));
            return;
        }

        for (int i = 0; i < bossModelList.Length; ++i)
        {
            if (bossModelList[i] != null)
            {
                GameObject.Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }

        ReleaseBossAssetBundleRef();

        if (levelInfo.towerMarkList == null)
        {
            Debug.LogError("There is no towerMarks to show bosses");
            return;
        }

        if (InfiniteTowerDataCenter.climbInfo.lastresult == 0)
        {
            foreach (TowerMark towerMark in levelInfo.towerMarkList)
            {
                towerMark.transform.parent.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            foreach (TowerMark towerMark in levelInfo.towerMarkList)
            {
                towerMark.transform.parent.gameObject.SetActive(true);
            }
        }

        List<Pass> passRoleList = InfiniteTowerDataCenter.floorInfo.passRoleList;
        if(passRoleList.Count > 0)
        {
            // Stops at the shorter of the mark list and the pass role list. Slots below pass - 1
            // are skipped; for example, pass 3 loads only slot 2.
            for (int i = 0; i < levelInfo.towerMarkList.Count && i < passRoleList.Count; ++i)
            {                
                if (InfiniteTowerDataCenter.climbInfo.pass > (i + 1))
                {
                    //already won these bosses, do not display them
                    continue;
                }
                HeroTemplateVO bossTemplateVO = StaticDataCenter.GetHeroTemplate(passRoleList[i].passRole);
                if (bossTemplateVO != null)
                {
                    LoadModel(bossTemplateVO.model, i);
                }              
            }
        }       
    }

    /// <summary>
    /// Does nothing for a modelID of 0 or below, or for an empty bundle name. The slot's loading
    /// bit is set before the request, and index &amp; 0x1F keeps the shift within 0 to 31.
    /// </summary>
    public void LoadModel(int modelID, int index)
    {
        if (modelID > 0)
        {
            string modelName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);

            if (string.IsNullOrEmpty(modelName) == false)
            {
                loadingBosses |= (1 << (index & 0x1F));
                if (index == 0)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(modelName, OnBossAModelLoaded);
                }
                if (index == 1)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(modelName, OnBossBModelLoaded);
                }
                if (index == 2)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(modelName, OnBossCModelLoaded);
                }
            }
        }
    }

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

    /// <summary>
    /// Logs an error and returns if the tower scene is no longer active. Otherwise it clears the
    /// slot's loading bit and stores the bundle name for release. If the asset is in the loader's
    /// table, the model is placed at zero offset under its tower mark and flagged for Update to
    /// apply gray.
    /// </summary>
    public void OnModelLoaded(int index, string assetName)
    {
        if (Main.IsInTower() == false)
        {
            Debug.LogError("InfinteTower: model is loaded, but it's not in tower now !!!");
            return;
        }

        loadingBosses &= ~(1 << (index & 0x1F));
        bossAssetBundleNames[index] = assetName;

        if (AssetBundleLoader.assets.ContainsKey(assetName) == true)
        {
            UnityEngine.Object asset = (UnityEngine.Object)AssetBundleLoader.assets[assetName];
            GameObject model = Instantiate(asset) as GameObject;
            model.transform.parent = levelInfo.towerMarkList[index].transform;
            model.transform.localPosition = Vector3.zero;
            model.transform.localRotation = Quaternion.identity;
            model.transform.localScale = Vector3.one;
            bossModelList[index] = model;
            setModeGrayFlag |= 1 << (index & 0x1F);
        }
        else
        {
            Debug.LogError(this.gameObject.name + " assets not ContainsKey " + assetName);
        }        
    }

    /// <summary>
    /// Out-of-range or empty slots are ignored. _IsGray is set to 2 for gray and 0 otherwise, on
    /// the first material of every skinned and plain mesh renderer under the tower mark's parent.
    /// That parent is the same object CreateBosses shows or hides.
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
        float value = 0;
        if (gray)
        {
            value = 2;
        }
        Transform model = bossModelList[bossIndex].transform.parent.parent;
        SkinnedMeshRenderer[] bodyRenderers = model.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer r in bodyRenderers)
        {
            r.materials[0].SetFloat("_IsGray", value);
        }

        MeshRenderer[] weaponRenderers = model.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer r in weaponRenderers)
        {
            r.materials[0].SetFloat("_IsGray", value);
        }

        //boss warning bubble
        if (gray)
        {
            ParticleSystem[] pss = model.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                ps.gameObject.SetActive(false);
            }
        }
        else
        {
            ModelPose p = bossModelList[bossIndex].AddComponent<ModelPose>();
            p.StartModelPos('A');
        }
    }

    /// <summary>
    /// Only sets the flag. Update performs the scene change once loading has finished.
    /// </summary>
    public void BackToCity()
    {
        AssetBundleLoader.CancelLoadAsset();        
        this.isBackToCity = true;       
    }
}
