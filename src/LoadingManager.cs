/*
 * Drives scene transitions as a per-frame state machine. StartLoad records the target level and
 * sets the static loadState, and Update then calls the matching stage method each frame until
 * Finish returns to LS_IDLE. Each stage uses the static loadingStep as a sub-step counter: it
 * advances the counter when its work or wait completes and resets it to zero when it hands over,
 * so the stages run DestroyOld, LoadLevel, LoadAssets, Finish. FastSwitch and FastLoad bypass the
 * stages and do their teardown and StartLevel in one call once asset loading is over. Begin and
 * Finish bracket a load with guide events, the level manager and the loading background camera.
 */
using System;
using UnityEngine;

/// <summary>
/// Stage selector read by Update; LS_IDLE does nothing there, and IsLoading treats every other
/// value as a load in progress.
/// </summary>
public enum LoadState
{
    LS_IDLE,
    LS_DESTROY_OLD,
    LS_LOAD_LEVEL,
    LS_LOAD_ASSETS,
    LS_FINISH,
    LS_FASTLOAD
}

public class LoadingManager : MonoBehaviour
{
    /// <summary>
    /// Seconds, measured with realtimeSinceStartup from StartLoad, after which LoadAssets passes a
    /// timeout flag to PreLoadInHeros.
    /// </summary>
    private const float NET_MESSAGE_WAIT_TIME_MAX = 5.0f;
    /// <summary>
    /// True when StartLoad is asked for the level already targeted; then scene loading, destroying
    /// the LevelInfo hierarchy and mark setup are skipped.
    /// </summary>
    private bool isSameLevel = false;
    /// <summary>
    /// Last requested level; null before the first StartLoad and after FastLoad, so the next
    /// StartLoad then counts as a new level.
    /// </summary>
    private string targetLevelName;
    private InstanceMark[] _marks;
    /// <summary>
    /// Static sub-step of the current stage, also advanced by coroutine callbacks, so each stage
    /// resets it to zero when it switches state.
    /// </summary>
    public static int loadingStep = 0;
    public static LoadState loadState = LoadState.LS_IDLE;

    /// <summary>
    /// Set in Awake, so GetInstance returns the most recently awakened instance.
    /// </summary>
    static LoadingManager _instance;
    public Texture2D fadeTexture_beauty;

    private float loadingStartTime = 0;

    public static LoadingManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    public static bool IsLoading()
    {
        return loadState != LoadState.LS_IDLE;
    }

    void Update()
    {
        // Runs one step of the current stage per frame; in LS_FASTLOAD it calls FastLoad each
        // frame, which is also how a deferred FastSwitch is retried.
        switch (loadState)
        {
            case LoadState.LS_DESTROY_OLD:
                DestroyOld();
                break;

            case LoadState.LS_LOAD_LEVEL:
                LoadLevel();
                break;

            case LoadState.LS_LOAD_ASSETS:
                LoadAssets();
                break;

            case LoadState.LS_FINISH:
                Finish();
                break;

            case LoadState.LS_FASTLOAD:
                FastLoad();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Setting LS_FASTLOAD before the check means that, if bundles are still loading, Update keeps
    /// retrying through FastLoad until they finish.
    /// </summary>
    public void FastSwitch()
    {
        loadState = LoadState.LS_FASTLOAD;

        if (!AssetBundleLoader.IsLoadAssetOver())
        {
            return;
        }

        Begin();

        Main.GetInstance().DestroyLevelManager();

        Main.OpenChangeScenePanel();
        Main.GetLevelManager().StartLevel();
        Finish();
    }

    /// <summary>
    /// Once assets are done, it releases the level manager of Main.prevState, destroys the old
    /// level, clears assets, then starts the level and finishes in the same frame.
    /// </summary>
    public void FastLoad()
    {
        loadState = LoadState.LS_FASTLOAD;

        if (!AssetBundleLoader.IsLoadAssetOver())
        {
            return;
        }

        Begin();

        // Begin has already run with the old name; clearing it means Finish sends no LoadingFinish
        // guide event, and isSameLevel false lets DestroyOldLevel remove the LevelInfo hierarchy.
        isSameLevel = false;
        targetLevelName = null;

        LevelManagerBase levelManager = Main.GetInstance().GetLevelManager(Main.prevState);
        if (levelManager != null)
        {
            levelManager.Release(true);
        }

        DestroyOldLevel();
        AssetBundleLoader.ClearAsset();

        Main.OpenChangeScenePanel();

        Main.GetLevelManager().StartLevel();

        Finish();
    }

    public void StartLoad(string levelName)
    {
        Main.ChangeFPS(true);
        loadingStartTime = Time.realtimeSinceStartup;

        // On the first call targetLevelName is null, so Equals returns false; a null levelName
        // throws here.
        isSameLevel = levelName.Equals(targetLevelName);

        if (!isSameLevel)
        {
            targetLevelName = levelName;
        }

        Begin();

        UpdateLoadingProgress(0, 3);

        // Set after Begin so that Update starts the staged path at sub-step 0 on a later frame.
        loadState = LoadState.LS_DESTROY_OLD;
        loadingStep = 0;
    }

    void Begin()
    {
        // A name containing both City and Battle is treated as City; names with neither send no
        // guide event.
        if (targetLevelName != null)
        {
            if (targetLevelName.Contains("City"))
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingStart, 1);
            }
            else if (targetLevelName.Contains("Battle"))
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingStart, Main.waveID);
            }
        }

        Main.GetInstance().CreateLevelManager();
        Main.ShowLoadingBgCamera(true);
    }

    /// <summary>
    /// Completion callback for the LoadLevel coroutines; each finished coroutine adds one to
    /// loadingStep.
    /// </summary>
    void CallBackLoadDone()
    {
        loadingStep++;
    }

    void UpdateLoadingProgress(int nFrom, int nTo)
    {
        UILoadingPanel.UpdateLoadingPercent(nFrom, nTo);
    }

    void DestroyOld()
    {
        // Step 0 waits for pending bundle loads, step 1 tears down, step 2 waits for the old
        // LevelInfo to go, step 3 clears assets and moves on.
        switch (LoadingManager.loadingStep)
        {
            case 0:
                UpdateLoadingProgress(4, 4);
                if (AssetBundleLoader.IsLoadAssetOver())
                {
                    loadingStep++;
                }
                break;
            case 1:
                UpdateLoadingProgress(5, 7);

                Main.GetInstance().DestroyLevelManager();

                DestroyOldLevel();
                loadingStep++;
                break;
            case 2:
                UpdateLoadingProgress(8, 10);

                // Object.Destroy takes effect only at the end of the frame, so this waits until
                // LevelInfo.GetInstance returns null; on a same-level reload nothing was destroyed
                // and the wait is skipped.
                if (isSameLevel || LevelInfo.GetInstance() == null)
                {
                    loadingStep++;
                }
                break;
            case 3:
                UpdateLoadingProgress(11 , 11);
                loadState = LoadState.LS_LOAD_LEVEL;

                AssetBundleLoader.ClearAsset();

                LoadingManager.loadingStep = 0;
                break;
        }
    }

    /// <summary>
    /// Atlases and audio are released on every call, but the level scene objects are removed only
    /// when switching to a different level.
    /// </summary>
    public void DestroyOldLevel()
    {
        if (AtlasCenter.GetInstance())
        {
            AtlasCenter.GetInstance().Release();
        }

        AudioMgr.ClearAudioMgr();

        if (!isSameLevel && LevelInfo.GetInstance() != null)
        {
            // Climbs to the top-most parent so the whole hierarchy holding LevelInfo is destroyed,
            // not just its own object.
            Transform t = LevelInfo.GetInstance().transform;
            while (t.parent != null)
            {
                t = t.parent;
            }

            GameObject.Destroy(t.gameObject);
        }
    }

    void LoadLevel()
    {
        UpdateLoadingProgress(12, 18);
        // Step 0 runs once: it always adds one itself and one for each of the two jobs not needed,
        // and each started coroutine adds one through CallBackLoadDone, so step 3 means both are
        // done. Example: a new level with the manifest loaded goes 0 to 2 at once, then to 3 when
        // the scene callback fires; steps 1 and 2 just wait.
        switch (LoadingManager.loadingStep)
        {
            case 0:
                // 如果重进当前本，不需要加载场景资源
                if (!isSameLevel)//重进本不再Load场景资源
                {
                    StartCoroutine(AssetBundleLoader.GetInstance().LoadScene(targetLevelName, CallBackLoadDone));
                }
                else
                {
                    loadingStep++;
                }
                // The UI manifest is fetched only when UI comes from asset bundles and it is not
                // loaded yet.
                if (AssetBundlePath.isLoadUIFromAssetBundle && AssetBundleLoader.uiAssetBundleManifest == null)
                {
                    StartCoroutine(AssetBundleLoader.GetInstance().LoadAssetbundleManifest(CallBackLoadDone));
                }
                else
                {
                    loadingStep++;
                }
                loadingStep++;

                break;
            case 3:
                loadState = LoadState.LS_LOAD_ASSETS;
                LoadingManager.loadingStep = 0;
                break;
            default:
                break;
        }
    }

    void LoadAssets()
    {
        // One sub-step per frame from 0 to 9; only steps 6, 7 and 9 can wait across frames.
        switch (LoadingManager.loadingStep)
        {
            case 0:
                UpdateLoadingProgress(20, 20);

                // On a same-level reload the existing LevelInfo is kept, so its marks are not set
                // up again.
                if (!isSameLevel)
                {
                    LevelInfo.instance.InitMark();
                }

                Main.GetLevelManager().InitializeLevel();

                AssetBundleLoader.ClearScene();
                loadingStep++;
                break;
            case 1:
                UpdateLoadingProgress(21, 21);

                Main.GetLevelManager().InitLevelAttData();

                loadingStep++;
                break;
            case 2:
                UpdateLoadingProgress(22, 22);
                if (!isSameLevel)
                {
                    LevelInfo.instance.BeginLoadMarkAssets();
                }

                Main.GetLevelManager().GetMainFilesToBeDownload();

                loadingStep++;
                break;

            case 3:
                UpdateLoadingProgress(23, 23);

                Main.GetLevelManager().LoadSoundFile();

                loadingStep++;
                break;

            case 4:
                UpdateLoadingProgress(24, 24);

                Main.GetLevelManager().PreLoadMonsters();

                loadingStep++;
                break;

            case 5:
                UpdateLoadingProgress(25, 25);

                Main.GetLevelManager().PreLoadNewGuideHeros();

                loadingStep++;
                break;

            case 6:
                UpdateLoadingProgress(26, 50);

                // Example: StartLoad at 10.0 s and now 15.5 s gives 5.5 > 5, so PreLoadInHeros
                // receives true.
                bool bTimeOut = Time.realtimeSinceStartup - loadingStartTime > NET_MESSAGE_WAIT_TIME_MAX;

                if (Main.GetLevelManager().PreLoadInHeros(bTimeOut))
                {
                    loadingStep++;
                }
                break;

            case 7:
                // Maps bundle progress 0..1 onto 30..100 with truncation; progress 0.5 gives 30 +
                // 35 = 65.
                int nProgress = (int)(30 + 70 * AssetBundleLoader.LoadAssetProgress());
                UpdateLoadingProgress(nProgress, nProgress);

                if (AssetBundleLoader.IsLoadAssetOver())
                {
                    loadingStep++;
                }

                break;
            case 8:
                UpdateLoadingProgress(100, 100);

                // In the login state the loading panel stays open.
                if (Main.curState != GameState.GS_LOGIN)
                {
                    UILoadingPanel.Hide();
                }

                GC.Collect();

                Main.GetLevelManager().StartLevel();

                loadingStep++;
                break;
            case 9:
                // Polled each frame until the level manager reports its start is done, then hands
                // over to Finish.
                if (Main.GetLevelManager().StartLevelOver())
                {
                    Main.OpenChangeScenePanel();
                    loadState = LoadState.LS_FINISH;
                    LoadingManager.loadingStep = 0;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shared end of every load path: returns to LS_IDLE, resets the step, then sends the finish
    /// guide event and hides the loading background camera that Begin showed.
    /// </summary>
    void Finish()
    {
        loadState = LoadState.LS_IDLE;
        Main.ChangeFPS(false);

        LoadingManager.loadingStep = 0;

        if (targetLevelName != null)
        {
            if (targetLevelName.Contains("City"))
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingFinish, 1);
            }
            else if (targetLevelName.Contains("Battle"))
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingFinish, Main.waveID);
            }
        }

        // The horn panels get their notice call only outside battle.
        if (!Main.IsInBattle())
        {
            UIPlayerHornPanel.AddTVNotice(null);
            UISystemHornPanel.AddTVNotice(null);
        }

        Main.ShowLoadingBgCamera(false);
    }
}
