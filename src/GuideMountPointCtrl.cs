/*
 * Marks a spot the beginner's guide can point at. While enabled, it stays registered with
 * BeginnersGuideLogic under its id and sits over whatever it is bound to. Enabling arms a
 * two-frame delay; when Update runs that delay down, the point may bind to the UI background,
 * registers, and raises MountPointAppear. Disabling or OnFastHide unregisters it. SetSceneGuide
 * decodes a packed argument into an enemy path point or a tower mark and maps that world position
 * into UI-camera space. Update keeps the point on bindOjbect and, when updatePointerPos is set,
 * drags the attached guidePointerCtrl along.
 */
using UnityEngine;

public class GuideMountPointCtrl : MonoBehaviour
{
    public int id;

    /// <summary>
	///  enable guide 时 会被BeginnersGuideLogic 设置为 UIScreenBackgroundMessage.backgroundGo
	///	 场景guide 的 bindObject为响应点击事件的gameObject
    /// </summary>
    public GameObject bindOjbect;

    /// <summary>
    /// 是否绑定在背屏或 透明mask上（分战斗界面，和位置选择界面）
    /// </summary>
    public bool bindUIBackground = false;
    /// <summary>
	/// 指向场景中UI的ponitter, 是否需要动态调节ponitter位置
    /// </summary>
    public bool updatePointerPos = false;

    [HideInInspector]
    public Transform guidePointerCtrl;
    [HideInInspector]
    public EmGuideBindType guideBindType;

    /// <summary>
    /// Frames left before registering. OnEnable and OnFastShow set it to 2, so registration and
    /// MountPointAppear happen on the second Update afterwards, not during OnEnable itself.
    /// </summary>
    private int delayedOnEnable = 0;

    /// <summary>
    /// Guards unregistration so OnDisable and OnFastHide unregister only after a registration, and
    /// never twice in a row.
    /// </summary>
    private bool isRegistered = false;

    void Update()
    {
        if (delayedOnEnable > 0)
        {
            --delayedOnEnable;
            if (delayedOnEnable <= 0)
            {
                // Tower-mark points keep the mark object that SetSceneGuide bound; other
                // background-bound points are bound to the shared background object at
                // registration time.
                if (bindUIBackground && guideBindType != EmGuideBindType.towerMark)
                {
                    bindOjbect = UIScreenBackgroundMessage.backgroundGo;
                }
                // Registering before raising MountPointAppear means the point is already in the
                // registry when the event is processed.
                BeginnersGuideLogic.RegisterMountPoint(id, this);
                isRegistered = true;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointAppear, id);
            }
        }

        // Each frame the point snaps to its bound object, then the pointer linked by
        // GuidePointerCtrl.SetData snaps to the point, so both follow a moving target; the
        // inequality checks skip writes when nothing moved.
        if (updatePointerPos)
        {
            if (bindOjbect != null && transform.position != bindOjbect.transform.position)
            {
                transform.position = bindOjbect.transform.position;
            }
            if (guidePointerCtrl != null && guidePointerCtrl.position != transform.position)
            {
                guidePointerCtrl.position = transform.position;
            }
        }
    }

    void OnEnable()
    {
        delayedOnEnable = 2;
    }

    void OnDisable()
    {
        if (isRegistered)
        {
            BeginnersGuideLogic.UnregisterMountPoint(id);
            isRegistered = false;
        }
    }

    public void OnFastShow()
    {
        // Re-arms the delayed registration only when not already registered, so a repeated fast
        // show does not raise MountPointAppear again.
        if (!isRegistered)
        {
            delayedOnEnable = 2;
        }
    }
    public void OnFastHide()
    {
        OnDisable();
    }

    public void SetSceneGuide(int finishArgument2)
    {
        // Packed as type*10000 + argument: for 10203, bindType is 1 and bindArg is 203.
        int bindType = finishArgument2 / 10000;
        int bindArg = finishArgument2 - bindType * 10000;

        SetSceneGuide((EmGuideBindType) bindType, bindArg);
    }

    public void SetSceneGuide(EmGuideBindType bindType, int bindArg)
    {
        guideBindType = bindType;
        // Other bind types only record guideBindType and leave the position untouched.
        if (bindType != EmGuideBindType.pathPoint && bindType != EmGuideBindType.towerMark)
            return;

        Vector3 worldPos = Vector3.zero;
        if (bindType == EmGuideBindType.pathPoint)
        {
            // bindArg is pathNo*100 + index, so 203 selects point 3 of enemy path 2, and index
            // ranges 0–99.
            int pathNo = bindArg / 100;
            int index = bindArg - pathNo * 100;

            PathMark enemyPath = PathfindingCenter.GetEnemyPathData(pathNo);
            worldPos = enemyPath.pathPointList[index];
        }
        else
        {
            TowerMark mark = null;
            if (BeginnersGuideLogic.isFirstPurpleHeroGuideEnable)
            {
                // Towers with a negative towerID are skipped. If the first list entry is a valid
                // tower with no hero, its mark wins at once; otherwise the loop keeps overwriting
                // mark, so the last DPS-recommended mark in the list is used.
                for (int i = 0; i < LevelManagerBattle.towerCtrlList.Count; ++i)
                {
                    TowerCtrl towerCtrl = LevelManagerBattle.towerCtrlList[i];
                    if (towerCtrl.towerID < 0)
                        continue;
                    if (i == 0 && towerCtrl.myHero == null)
                    {
                        mark = towerCtrl.mark;
                        break;
                    }
                    else if (towerCtrl.mark.recommendHeroType == EmRecommendHeroType.DPS)
                    {
                        mark = towerCtrl.mark;
                    }
                }
            }
            else if(bindArg == 1000)
            {
                mark = LevelManagerBattle.GetFirstEmptyTowerMark();
            }
            else if (bindArg == 1001)
            {
                mark = LevelManagerBattle.GetFirstCanLevelUpTowerMark();
            }
            else
                mark = LevelManagerBattle.instance.levelInfo.GetTowerMark(bindArg);
           
            // When no mark is found, worldPos stays at the world origin and the position below is
            // still computed from it, while bindOjbect keeps its previous value.
            if (mark != null)
            {
                worldPos = mark.transform.position;
                bindOjbect = mark.gameObject;
            }
            else 
            {
                Debug.LogError("tower mark is not found, bindArg = " + bindArg);
            }
        }

        Camera uiCamera = UIPanelManagerLocal.instance.GetUICamera();
		Camera  worldCamera = Camera.main;
        // The world position becomes screen pixels through the main camera, depth is zeroed, and
        // the pixel is mapped back into world space through the UI camera, so the point overlays
        // the 3D target on screen.
        Vector3 uiPos = worldCamera.WorldToScreenPoint(worldPos);
        uiPos.z = 0f;
        Vector3 worldPosInUICamera = uiCamera.ScreenToWorldPoint(uiPos);
        transform.position = worldPosInUICamera;
    }

    public void SetPosToUICamera()
    {
        // Only ids 90010101 through 90010109 are accepted; any other id just logs an error.
        if (id > 90010100 && id < 90010110)
        {
            // Starting from the parent's position, the point is projected through the level map
            // camera and re-expressed in UI-camera space.
            transform.localPosition = Vector3.zero;
            var levelCamera = UIFbLevelPanel.instance.cameraControl.myCamera.GetComponent<Camera>();
            Vector3 screenPosOfHalo = levelCamera.WorldToScreenPoint(transform.position);
            transform.position = UIPanelManagerLocal.instance.GetUICamera().ScreenToWorldPoint(screenPosOfHalo);
        }
        else
            Debug.LogError("It is not Level map guide mount point");
    }
}
