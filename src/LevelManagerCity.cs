/*
 * Runs the main city scene as a level manager. StartLevel plays the background music, opens the
 * city panels, fires the red-point and feature requests, restores the saved camera position and
 * queues the ad and sign-in popups. OnBuildingFunctionCall sends a building tap to its panel or
 * request. The popups chain through data callbacks: the advertisement data response calls
 * ShowAdvAndSignByOrder, which may request sign-in data whose response calls
 * CheckIfOpenSignInPanel. Release unregisters both callbacks so that a late response no longer
 * reaches this manager. The static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

#region Support Project Code
public class LevelManagerCity : LevelManagerBase
{
    public static int newHaremHeroId = -1;

    public const float BACKGROUND_SCALE = 0.1f;
    public static LevelManagerCity instance;
    /// <summary>
    /// Set to false when the city level starts and to true at once outside the city. StartLevelOver
    /// returns it unchanged.
    /// </summary>
    public bool isStartLevelOver;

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

        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }
        //signin
        DynamicDataCenter.RemoveCallBack(EmDataType.SignInData, CheckIfOpenSignInPanel);
        DynamicDataCenter.RemoveCallBack(EmDataType.Get_AdvFigure, ShowAdvAndSignByOrder);//adv
    }

    public override void StartLevel()
    {
        // The PVP city has its own background track. Every other case, including scenes outside
        // the city, uses the regular one.
        if (Main.IsInPVPCity())         //主城pvp背景音乐单独成曲
            AudioMgr.PlayBackGround(100005);
        else
            AudioMgr.PlayBackGround(100004);
        if (Main.IsInCity())
        {
            isStartLevelOver = false;

            UIPanelManagerLocal.instance.OpenPanel("City/MainCityUIPanel");
            UIPanelManagerLocal.instance.OpenPanel("City/SceneUIPanelCity");

            // The blur and focus camera animations play only when arriving from login. Each one
            // plays only if its component is on the main camera.
            if (Camera.main != null && Main.prevState == GameState.GS_LOGIN)
            {
                BlurOptimizedMore bom = Camera.main.GetComponent<BlurOptimizedMore>();
                if (bom != null)
                {
                    bom.PlayBlurAnimation();
                }

                ScreenAdaption sa = Camera.main.GetComponent<ScreenAdaption>();
                if (sa != null)
                {
                    sa.PlayFocusAnimation();
                }
            }

            UIPanelManagerLocal.instance.OpenPanel("City/UITalkPanel");

            // A guest account is asked to bind once the role level reaches bindAccountRoleLev,
            // unless the bind panel was opened before.
            if (LoginManager.isYKLogin && !LoginManager.everOpendBindAccountPanel && RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetConstVO().bindAccountRoleLev)
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/GuestBindNoticeInGame");
            }
        }
        else
        {
            isStartLevelOver = true;
        }

        // A role in the city with an empty name triggers a rename request.
        if (Main.IsInCity() && string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            RoleCGMessage.CG_ReFreshname(true);
        }

        // A pending dialog id is played once and then reset to -1, so the next StartLevel skips
        // it.
        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg, false, null);
            DialogueLogic.waveOpenDlg = -1;
        }
        CheckRedPoint();
        RedPointManager.GetInstance().CanStrengthRaise();

        // The level-up note needs this flag and a max wave at or above lvupbanlevel. It is
        // suppressed when returning from an Arena PVP battle. For example, maxWave 10 against
        // lvupbanlevel 12 shows nothing.
        if (RoleDataCenter.isShowLevelUpPanel)
        {
            bool overdMaxWaveLog = RoleDataCenter.roleInfoData.roleWarBean.maxWave >= StaticDataCenter.GetConstVO().lvupbanlevel;
            bool isArenaPVP = (Main.prevState == GameState.GS_BATTLE_PVP) && PvpDataCenter.pvpType == EmPVPType.Arena;
            if (overdMaxWaveLog && !isArenaPVP)
                UIPanelManagerLocal.instance.OpenPanel("City/LevelUpNotepanel");
        }

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterCity, 0);
        // When a new-function tip is pending, the scene-change panel is cancelled and w is set to
        // 0. The camera restore below only runs for w > 0, so this turns it off.
        if (BeginnersGuideLogic.HasNewFunctionTipToShow())
        {
            Main.CancelChangeScenePanel();
            Main.preMainCityCameraPos.w = 0; // BeginnersGuideLogic data have inherit relations with main camera pos, I'm afraid
        }
        // preMainCityCameraPos holds the position in x, y and z and uses w as the restore flag.
        // Only the position is applied to the camera.
        if (Main.IsInCity() && Main.preMainCityCameraPos.w > 0)
        {
            Vector4 posRotFOV = Main.preMainCityCameraPos;
            if (UIScreenBackgroundDrag.instance != null)
                UIScreenBackgroundDrag.instance.SetCameraPos(new Vector3(posRotFOV.x, posRotFOV.y, posRotFOV.z));
        }
        if(FunctionOpenMgr.hideInReview)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/AdPanel");
        }
        // The response is handled by ShowAdvAndSignByOrder, and Release removes this callback.
        DynamicDataCenter.RequestData(EmDataType.Get_AdvFigure, ShowAdvAndSignByOrder, true);

        // The red-point request is skipped when arriving from login.
        if (Main.prevState != GameState.GS_LOGIN)
            RedpointCGMessage.CG_Red_Point(true);

    }

    /// <summary>
    /// Runs as the callback for the advertisement data and does nothing outside the city. Popups
    /// appear only right after login, once the beginners guide is finished. Ad activity texts come
    /// first: if any exist, the ad panel opens; otherwise sign-in data is requested and handled by
    /// CheckIfOpenSignInPanel.
    /// </summary>
    void ShowAdvAndSignByOrder(params object[] paras)
    {
        if (!Main.IsInCity())
            return;
        
        bool isBeginnersGuideFinish = BeginnersGuideLogic.IsBeginnersGuideFinished();
        if ((isBeginnersGuideFinish) && Main.prevState == GameState.GS_LOGIN)
        {
            if (ActivitydataCenter.GetTextIdByOrder().Count > 0)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/AdvActivityPanel");
            }
            else
            {
                DynamicDataCenter.RequestData(EmDataType.SignInData, CheckIfOpenSignInPanel, true);
            }
        }
    }

    /// <summary>
    /// An empty sign-in list returns with no panel. Otherwise the panel opens only if today has not
    /// been signed yet.
    /// </summary>
    void CheckIfOpenSignInPanel(params object[] paras)
    {
        if (SignInLogic.signInDataList.Count == 0)
        {
            return;
        }
        if (SignInLogic.IsTodaySignIned() == false)
        {
            UIPanelManagerLocal.instance.OpenPanelIndependent("City/SignInPanel");
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }

    /// <summary>
    /// Sends one request per function so its red-point state is refreshed. Each request is skipped
    /// when its function id is not opened for the role.
    /// </summary>
    private void CheckRedPoint()//scg
    {
        if (RoleDataCenter.IsFunctionOpened(12))
        {
            ArenaDataCenter.RequestArenaList(false);
        }
        if (RoleDataCenter.IsFunctionOpened(5))
        {
            SignInCGMessage.CG_Show_SignIn(false);
        }
        if (RoleDataCenter.IsFunctionOpened(3))
        {
            RecruitCGMessage.CG_Show_Recruit(false);
        }
        if (RoleDataCenter.IsFunctionOpened(27))
        {
            MysteryShopCGMessage.CG_Show_MysteryShop(false);
        }

        if (RoleDataCenter.IsFunctionOpened(29))
        {
            ClimbCGMessage.CG_Get_ClimbInfo(false);
        }

        if (RoleDataCenter.IsFunctionOpened(30))
        {
            BossCGMessage.CG_Get_BossList(false);
        }

        if (RoleDataCenter.IsFunctionOpened(22))
        {
            WarDailyCGMessage.CG_WarDaily_ChallengeTimes(DailyInstanceDataCenter.GetCurrentInstanceType(), true);
        }

        if (RoleDataCenter.IsFunctionOpened(23))
        {
            LotteryCGMessage.CG_Show_Lottery(false);
        }

        if (RoleDataCenter.IsFunctionOpened(25))//成长基金
        {
            LevelupfundCGMessage.CG_Show_LevelUpFund(false);
        }

        if (RoleDataCenter.IsFunctionOpened(23))
        {
            LotteryCGMessage.CG_Show_Lottery(false);
        }
    }

    /// <summary>
    /// Two gates run before routing. A function turned off by GM returns silently, and a function
    /// that fails CheckFunctionOpenStateAndShowInfo also returns without opening anything.
    /// </summary>
    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
            return;

        if (!RoleDataCenter.CheckFunctionOpenStateAndShowInfo((EmFunctionID)functionID))
            return;

        switch (buildingName)
        {
            case EmBuildingName.None:
                break;

            case EmBuildingName.CityInstanceEntrance:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel");
            }
                break;

            case EmBuildingName.CityArena:
            {
                // The arena and the infinite tower share the competitive entrance panel. They are
                // told apart by the argument: 2 here and 1 for the tower.
                UIPanelManagerLocal.instance.OpenPanel("City/CompetitiveEntranceUIpanel", 2);
            }
                break;

            case EmBuildingName.CityJuXianTai:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/RecruitUIpanel");
            }
                break;

            case EmBuildingName.CityKunLunMirror:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/DailyInstance");
            }
                break;

            case EmBuildingName.CityLunHuiFurnase:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/RetrievePanel");
            }
                break;

            case EmBuildingName.CityGrabField:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel");
            }
                break;

            case EmBuildingName.CityShop:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/TotalShop");
            }
                break;

            case EmBuildingName.CityMysteriousShop:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.MYSTERSHOP);
            }
                break; 

            case EmBuildingName.CityInfiniteTower:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/CompetitiveEntranceUIpanel", 1);
            }
                break;

            case EmBuildingName.CityMailOffice:
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MailPanel");
            }
                break;

            case EmBuildingName.CityGuillotineForMonsters://斩妖台
            {
                UIPanelManagerLocal.instance.OpenPanel("City/WorldBossUIPanel");
            }
                break;

            case EmBuildingName.CityLookForFairy://点寻仙居
            {
                UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel");
            }
                break;

            case EmBuildingName.CityClub://聚乾坤
                // This building sends a club request instead of opening a panel.
                ClubCGMessage.CG_Get_Club_Id(true);
                break;

            case EmBuildingName.CityHarem:
                UIPanelManagerLocal.instance.OpenPanel("Harem/HaremPanel");
                break;
        }
    }
}
#endregion
