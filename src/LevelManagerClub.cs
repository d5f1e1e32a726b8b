/*
 * Runs the club scene. While the level's main files are gathered, it loads one model per function
 * mark. Each loaded model is parented under its mark, posed, and stripped of some child objects
 * and shadows. The models are kept in modelList so that Release can destroy them and drop the
 * matching asset references. StartLevel opens the club panels and fires a guide event on the
 * device's first entry. OnBuildingFunctionCall checks whether the club function is open, showing
 * its tip if not, before routing the tap. ExitClub returns to the city and sends the leave
 * message.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;


public class LevelManagerClub : LevelManagerBase
{
    public static LevelManagerClub instance;
    public bool isStartLevelOver;

    /// <summary>
    /// Holds the models instantiated by CreateModel. Release destroys them and clears the list.
    /// </summary>
    List<GameObject> modelList = new List<GameObject>();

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

    /// <summary>
    /// Destroys the spawned models and drops one asset reference per function mark, matching the
    /// loads made in CreateNpc; the club battle's scene, entered back from a castle's fight, has no
    /// level and no marks.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);

        foreach (GameObject obj in modelList)
            GameObject.Destroy(obj);
        modelList.Clear();

        // The null check sits in the loop condition, so with no levelInfo the loop runs zero
        // times.
        for (int i = 0; levelInfo != null && i < levelInfo.funcNpcMarkList.Count; i++)
        {
            AssetBundleLoader.RemoveAssetRefCount(levelInfo.funcNpcMarkList[i]);
        }

        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }
    }

    public override void StartLevel()
    {
        if (Main.IsInClub())
        {
            isStartLevelOver = false;

            UIPanelManagerLocal.instance.OpenPanel("Club/ClubMainUIPanel");
            UIPanelManagerLocal.instance.OpenPanel("Club/SceneUIPanelClub");
            UIPanelManagerLocal.instance.OpenPanel("City/UITalkPanel");
            // IsFirstTimeEnterClub also records the visit. The guide event with id 501 therefore
            // fires only on the first club entry stored on this device.
            if (IsFirstTimeEnterClub())
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 501);
        }
        else
        {
            isStartLevelOver = true;
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }


    public override void GetMainFilesToBeDownload()
    {
        base.GetMainFilesToBeDownload();
        // Model loading for the function marks starts here, right after the base has collected the
        // main files.
        CreateNpc();
    }

    public override void InitLevelAttData()
    {
        base.InitLevelAttData();
    }

    public void CreateNpc()
    {
        // Each non-null mark is loaded with CreateModel as the callback. Release later removes one
        // asset reference per entry of this same list.
        foreach (FunctionNpcMark mark in levelInfo.funcNpcMarkList)
        {

            if (mark != null)
            {
                bool assetName = InstanceMarkManager.GetClubNPCAssetBundleNameByMark(mark);
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, CreateModel);
            }
        }
    }

    void CreateModel(InstanceMark mark)
    {
        Object asset = (Object)AssetBundleLoader.assets[mark.mainAsset];
        GameObject model = Instantiate(asset, this.transform.position, this.transform.rotation) as GameObject;
        // The model is reset to zero local offset, identity rotation and unit scale under its
        // mark, so the mark alone decides its placement.
        model.transform.parent = mark.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;
        model.transform.localScale = Vector3.one;

        // The animation controller is searched for in the mark's hierarchy and added to the mark
        // itself if none exists. It then plays ZhanDouDaiJi01.
        AnimationController ac = mark.gameObject.GetComponentInChildren<AnimationController>();
        if (ac == null)
        {
            ac = mark.gameObject.AddComponent<AnimationController>();
        }

        ac.PlayAni(AniType.ZhanDouDaiJi01);

        modelList.Add(model);

        // Every object whose name contains zhanshi or fumo is hidden. GetComponentsInChildren also
        // returns the model root, so the root is checked too.
        Transform[] ts = model.GetComponentsInChildren<Transform>();
        for (int i = 0; i < ts.Length; i++)
        {
            GameObject go = ts[i].gameObject;
            if (go.name.Contains("zhanshi") || go.name.Contains("fumo"))
            {
                go.SetActive(false);
            }
        }

        // Renderers using Actor/Fantasy are switched to Actor/RGB+Spec-Unlit, and all of them stop
        // casting and receiving shadows. Reading r.material gives each renderer its own material
        // instance, so the shared material is untouched.
        SkinnedMeshRenderer[] smRenderers = model.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach(SkinnedMeshRenderer r in smRenderers)
        {
            if (r.material.shader.name.Equals("Actor/Fantasy"))
            {
                r.material.shader = Shader.Find("Actor/RGB+Spec-Unlit");
            }
            r.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            r.receiveShadows = false;
        }
    }
    #region main city function claim
    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
            return;

        // A closed club function shows its localized click tip, if its template exists, and stops
        // here.
        if (!ClubDataCenter.IsClubFunctionOpened(functionID))
        {
            ClubFunctionTemplateVO t = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID, true);
            if (t != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(t.clickTips));
            }
            return;
        }

        switch (buildingName)
        {
            case EmBuildingName.None:
                break;

            case EmBuildingName.ClubHall://会堂
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubInfoPanel");
                }
                break;

            case EmBuildingName.ClubTreasury://宗库
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.CLUBSHOP);
                }
                break;

            case EmBuildingName.ClubContribution://忠议阁
                {
                    ClubCGMessage.CG_Get_Contribute_State(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
                }
                break;

            case EmBuildingName.ClubInstance://地剑门
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubWorldBossUIPanel");
                }
                break;

            case EmBuildingName.ClubRedEnvelope://红包柜
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubRedPacket");
                }
                break;
            case EmBuildingName.ClubShakeDice://摇骰子
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ShakeDicePanel");
                }
                break;

            // No action is bound to this building.
            case EmBuildingName.ClubFight://蜀山演武
                break;

            case EmBuildingName.ClubNotice://宗门杂谈
                {
                    ClubNoticeCtrl.ShowNotice();
                }
                break;
        }

    }

    /// <summary>
    /// Starts the city scene first, then sends the leave message with the current club id.
    /// </summary>
    public static void ExitClub()
    {
        Main.StartCityScene();
        ClubCGMessage.CG_Out_Club(ClubDataCenter.clubInfo.id, true);
    }

    /// <summary>
    /// Returns true only while the HasEnteredClub preference is not 1, and sets and saves it at
    /// once, so any later call returns false. For example, a fresh install reads the default -1,
    /// returns true and stores 1.
    /// </summary>
    public bool IsFirstTimeEnterClub()
    {
        if (PlayerPrefs.GetInt("HasEnteredClub", -1) != 1)
        {
            PlayerPrefs.SetInt("HasEnteredClub", 1);
            PlayerPrefs.Save();
            return true;
        }
        else
            return false;
    }
    #endregion
}
