/*
 * Moves this object, which SetCameraPos treats as the camera, in response to drag messages,
 * clamping it so the view stays inside the perfect-size background around
 * screenAdaption.cameraBgCenterPos. After release a drag keeps gliding for up to 0.5 s, and
 * AutoMove plays a one-second scripted glide in the main city during which user drags are ignored.
 * Each move refreshes the parallax layers from LevelInfo. A single instance and curZoom are shared
 * statically.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIScreenBackgroundDrag : MonoBehaviour 
{
    /// <summary>
    /// How long a drag glides after release; the time left also serves as the lerp factor of each
    /// glide step.
    /// </summary>
    private const float DRAG_INERTIA_TIME = 0.5f;
    /// <summary>
    /// Length of an auto move in seconds; while autoMoveTime is below it, an auto move is running
    /// and user drags are blocked.
    /// </summary>
    private const float AUTO_MOVE_TIME = 1f;

	public static UIScreenBackgroundDrag instance;		// 需要比较经常查询，故设置单实例
    private bool isFingerDown = false;
    private float viewHeight, viewWidth;
	private ScreenAdaption screenAdaption;
	/// <summary>
	/// Start replaces these with the level's limits when a LevelInfo exists.
	/// </summary>
	private float zoomUpperLimit = 2f;					// 1 ~ 2 倍缩放
	private float zoomLowerLimit = 1f;

	private float orgCameraSize;
    public static float curZoom = 1f;
    private bool isZoomed = false;

    private Vector2 dragDir;							// 拖动时，手指抬起后的拖动预测
    private float dragInertiaTime = 0f;					// 拖动预测的时间

    private Vector2 autoMoveSpeed;
    private Vector2 autoMoveAcc;
    private Vector3 autoMoveDestPos;
    /// <summary>
    /// Starting at the full duration means no auto move runs until AutoMove resets the time to
    /// zero.
    /// </summary>
    private float autoMoveTime = AUTO_MOVE_TIME;
    
    void Awake()
    {
        if (Main.prevState == GameState.GS_SPLASH)
        {
            BlurOptimizedMore script = GetComponent<BlurOptimizedMore>();
            if (script != null)
            {
                script.enabled = true;
            }
        }
    }

    void Start()
    {
        // The instance is set here and cleared in OnDestroy, so it is null before Start.
        instance = this;
        curZoom = 1;
        InputManager.dragMsgReceiver = gameObject;
		
		// Unsubscribed in OnDestroy, so the static event holds no destroyed object.
		ScreenAdaption.onScreenResolutionChanged += this.OnScreenResolutionChanged;
        this.screenAdaption = this.GetComponent<ScreenAdaption>();

		LevelInfo cur = LevelInfo.GetInstance();
		if(cur != null)
		{
			this.zoomUpperLimit = cur.zoomUpperLimit;
			this.zoomLowerLimit = cur.zoomLowerLimit;
		}
    }

    void OnDestroy()
    {
        instance = null;
		ScreenAdaption.onScreenResolutionChanged -= this.OnScreenResolutionChanged;
    }

    void Update()
    {
        if (dragInertiaTime > 0f && !isFingerDown)
        {
            // The glide step is the last drag delta scaled by the time left, so it starts at half
            // that delta and shrinks linearly. A last delta of (10, 0) first moves (5, 0), then
            // (2.5, 0) with 0.25 s left.
            Vector2 delta = Vector2.Lerp(Vector2.zero, dragDir, dragInertiaTime);
            dragInertiaTime -= Time.deltaTime;
            // The glide stops when time runs out or when DragBg reports that no axis could move
            // freely, as after hitting an edge.
            if (!DragBg(delta) || dragInertiaTime <= 0f)
            {
                dragInertiaTime = 0f;
            }
            
        }

        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            // The frame's step is the offset v·t − a·t²/2 evaluated after advancing time and
            // speed, minus the same offset evaluated before.
            Vector2 lastPos = autoMoveSpeed * autoMoveTime - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;
            autoMoveTime += Time.deltaTime;
            autoMoveSpeed = autoMoveSpeed + Time.deltaTime * autoMoveAcc;

            // Horizontal speed is capped at 20 units per second either way; vertical speed is not
            // capped.
            if (autoMoveSpeed.x > 20f) { autoMoveSpeed.x = 20f; }
            if (autoMoveSpeed.x < -20f) { autoMoveSpeed.x = -20f; }

            Vector2 curPos = autoMoveSpeed * autoMoveTime - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;
            // A step that cannot move freely ends the auto move at once; otherwise it ends after
            // the full second. Either end reports CameraAutoMoveFinished and hides the force input
            // panel.
            if (!DragBg(curPos - lastPos))
            {
                autoMoveTime = AUTO_MOVE_TIME;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.CameraAutoMoveFinished, 0);
                ForceInputCtrl.ShowForceInputPanel(false);
                UnityEngine.Debug.Log("auto move END");
            }
            else if (autoMoveTime >= AUTO_MOVE_TIME)
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.CameraAutoMoveFinished, 0);
                ForceInputCtrl.ShowForceInputPanel(false);
            }
        }
    }

    // if down, isDown = true
    // if up, isDown = false
    void OnPressEvent(bool isDown)
    {

    }

    void OnClickEvent()
    {

    }

    void OnDoubleClickEvent()
    {

    }

    void OnDragStartEvent()
    {
        // Drag start and end are ignored during an auto move, so isFingerDown keeps its value.
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }
        this.isFingerDown = true;
    }

    void OnDragEvent(Vector2 delta)
    {
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }
		// Drags also do nothing while loading, though drag start and end still update
		// isFingerDown.
		if (LoadingManager.IsLoading()) {
			return;
		}
        DragBg(delta);
        // Each drag frame stores its delta and restarts the timer, so the glide continues the last
        // frame's motion.
        this.dragDir = delta;
        this.dragInertiaTime = DRAG_INERTIA_TIME;
    }

    /// <summary>
    /// Moves opposite to delta within the background and returns true if at least one axis moved
    /// without clamping. In PVE battle both axes move; in the main city and club only x moves.
    /// Other scene types move nothing and return false.
    /// </summary>
    bool DragBg(Vector2 delta)
    {
        if (Camera.main == null) { return false; }
        bool ret = false;
        // PVE战斗界面，只有横屏模式
        if (this.screenAdaption.sceneType == EmSceneType.PVEBattle)
        {
            // Full height is twice the orthographic size, and width is that times the aspect
            // ratio.
            this.viewHeight = Camera.main.orthographicSize * 2;
            this.viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;

            // 预测下次坐标
            Vector3 nextPosition = this.transform.position;


            // 纵向
            if (this.viewHeight < ScreenAdaption.perfectHeight)
            {
                float centerY = screenAdaption.cameraBgCenterPos.y;
                //纵坐标得到的偏移
                float backgroundCenterToLimitX = this.transform.position.y - delta.y - centerY;
                //用偏移算出的边界值
                float checkedLimit = (ScreenAdaption.perfectHeight - viewHeight) * .5f;     //不会0保护  因为在if里面不会为0
                // The offset is divided by √2 before the check, so y may range ±limit·√2 around
                // centerY. A perfect height of 20 and a view height of 10 give a limit of 5 and a
                // range of about ±7.07.
                if (backgroundCenterToLimitX * backgroundCenterToLimitX * 0.5f > checkedLimit * checkedLimit)
                {
                    // Past the range, y snaps to the nearer end, and this axis does not count as
                    // free movement.
                    nextPosition.y = backgroundCenterToLimitX < 0 ? centerY - checkedLimit * Mathf.Sqrt(2) : centerY + checkedLimit * Mathf.Sqrt(2);
                    delta.y = this.transform.position.y - nextPosition.y;
                }
                else
                {
                    nextPosition.y -= delta.y;
                    ret = true;
                }
            }

            // 横向
            if (this.viewWidth < ScreenAdaption.perfectWidth)
            {
                float centerX = screenAdaption.cameraBgCenterPos.x;
                float backgroundCenterToLimitX = this.transform.position.x - delta.x - centerX;
                float checkedLimit = (ScreenAdaption.perfectWidth - viewWidth) * .5f;
                // Here the range is ±limit with no √2: a perfect width of 30 and a view width of
                // 20 keep x within 5 of centerX.
                if (backgroundCenterToLimitX * backgroundCenterToLimitX  > checkedLimit * checkedLimit)
                {
                    nextPosition.x = backgroundCenterToLimitX < 0f ? centerX - checkedLimit : centerX + checkedLimit;
                    delta.x = this.transform.position.x - nextPosition.x;
                }
                else
                {
                    nextPosition.x -= delta.x;
                    ret = true;
                }
            }

            this.transform.position = nextPosition;
        }
        else if (this.screenAdaption.sceneType == EmSceneType.MainCity ||this.screenAdaption.sceneType == EmSceneType.Club) { 
            // 只能纵向移动的界面
            this.viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;

            Vector3 nextPosition = this.transform.position;

            // A view wider than the background has no room to scroll, so nothing moves and the
            // layers are not refreshed.
            if (this.viewWidth > ScreenAdaption.perfectWidth)
            {
                return false;
            }
            float centerX = screenAdaption.cameraBgCenterPos.x;
            float backgroundCenterToLimitX = this.transform.position.x - delta.x - centerX;
            float checkedLimit = (ScreenAdaption.perfectWidth - viewWidth) * .5f;
            if (backgroundCenterToLimitX * backgroundCenterToLimitX > checkedLimit * checkedLimit)
            {
                nextPosition.x = backgroundCenterToLimitX < 0f ? centerX - checkedLimit : centerX + checkedLimit;
                delta.x = this.transform.position.x - nextPosition.x;
            }
            else
            {
                nextPosition.x -= delta.x;
                ret = true;
            }
            this.transform.position = nextPosition;

            // delta.x now holds the distance actually moved, and y is dropped, so the scene UI
            // follows only horizontally and by the clamped amount.
            delta.y = 0f;
            
            SceneUIPanel.OnDrag(delta);
        }

        SetBackgroundPos();

        return ret;
    }

    void OnDragEndEvent()
    {
        if (autoMoveTime < AUTO_MOVE_TIME)
        {
            return;
        }
        this.isFingerDown = false;
    }

    /// <summary>
    /// Zoom messages have no effect here; the zoom logic sits in Disabled_OnZooming.
    /// </summary>
    void OnZooming(float delta)
    {
    }

    void Disabled_OnZooming(float delta)
    {
        // 缩放BUG
        if (Camera.main == null) { return; }
        if (!Main.IsInBattle()) { return; }
        if (autoMoveTime < AUTO_MOVE_TIME) { return; }
        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave < 301) { return; }

        // The first zoom records the base camera size; a resolution change clears isZoomed, so the
        // base is recorded again.
        if (!isZoomed)
        {
            isZoomed = true;
            orgCameraSize = Camera.main.orthographicSize;
        }

        // The pinch delta is divided by half the squared screen height. On a 1000-pixel screen a
        // delta of 50000 adds 0.1 before clamping to the limits.
        curZoom += delta / ((Screen.height * Screen.height) * .5f);
        if (curZoom < zoomLowerLimit)
        {
            curZoom = zoomLowerLimit;
        }
        if (curZoom > zoomUpperLimit)
        {
            curZoom = zoomUpperLimit;
        }

        Camera.main.orthographicSize = orgCameraSize * 1f / curZoom;

        #region ManageBorder
        // These are half extents, unlike the full sizes in DragBg, which is why the checks below
        // double them.
        float viewHeight = Camera.main.orthographicSize;
        float viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height;

        float centerX = screenAdaption.cameraBgCenterPos.x;
        float centerY = screenAdaption.cameraBgCenterPos.y;

        Vector3 nextPosition = this.transform.position;

        // A view wider than the background centres x; otherwise x is pulled in so that neither
        // view edge passes a background edge.
        if (viewWidth * 2 > ScreenAdaption.perfectWidth)
        {
            nextPosition.x = centerX;
        }
        else
        {
            if (this.transform.position.x - centerX - viewWidth < ScreenAdaption.perfectWidth * -.5f)
            {
                nextPosition.x = centerX + ScreenAdaption.perfectWidth * -.5f + viewWidth;
            }
            if (this.transform.position.x - centerX + viewWidth > ScreenAdaption.perfectWidth * .5f)
            {
                nextPosition.x = centerX + ScreenAdaption.perfectWidth * .5f - viewWidth;
            }
        }

        if (viewHeight * 2 > ScreenAdaption.perfectHeight)
        {
            nextPosition.y = screenAdaption.cameraBgCenterPos.y;
        }
        else
        {
            if (((this.transform.position.y - centerY) * 0.70710677f) + viewHeight > ScreenAdaption.perfectHeight * .5f)
            {
                nextPosition.y = centerY + ((ScreenAdaption.perfectHeight * .5f - viewHeight) * Mathf.Sqrt(2));
            }
            if (((this.transform.position.y - centerY) * 0.70710677f) - viewHeight < ScreenAdaption.perfectHeight * -.5f)
            {
                nextPosition.y = centerY + ((-ScreenAdaption.perfectHeight * .5f + viewHeight) * Mathf.Sqrt(2));
            }
        }

        this.transform.position = nextPosition;
        #endregion

    }

    public void OnScreenResolutionChanged()
    {
        this.isZoomed = false;
        curZoom = 1f;
    }

    /// <summary>
    /// Only the main city supports auto move. The negated delta becomes a start speed and an
    /// opposing acceleration: (4, 0) becomes (−4, 0), which gives speed (−8, 0) and acceleration
    /// (8, 0).
    /// </summary>
    public void AutoMove(Vector2 delta)
    {
        if (this.screenAdaption.sceneType != EmSceneType.MainCity) { return; }

        ForceInputCtrl.ShowForceInputPanel(true);

        // 方向相反
        delta.x = -delta.x;
        delta.y = -delta.y;

        // 起始时刻.. 秒移动完..
        this.autoMoveTime = 0f;
        this.autoMoveAcc = -2 * delta / AUTO_MOVE_TIME;
        this.autoMoveSpeed = delta / (AUTO_MOVE_TIME * 0.5f);
        this.autoMoveDestPos = this.transform.position;
        this.autoMoveDestPos.x -= delta.x;
        this.autoMoveDestPos.y -= delta.y;
    }

    // return: z为0时，x是水平偏移， y是竖直偏移
    public Vector3 IsInCameraView(Rect r)
    {
        if (Camera.main == null) { return Vector3.zero; }
        Vector3 ret = new Vector3(0, 0, 1);

        // uiMaxX is the rect's left edge and uiMinX its right edge; the camera pair holds the
        // view's left and right edges.
        float uiMaxX = r.x;
        float uiMinX = r.x + r.width;
        Vector3 pos = Camera.main.transform.position;
        float viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float cameraMaxX = pos.x - viewWidth;
        float cameraMinX = pos.x + viewWidth;

        float centerX = this.screenAdaption.cameraBgCenterPos.x;

        if (uiMaxX - cameraMaxX < -0.1f)
        {
            if (cameraMaxX <= centerX - ScreenAdaption.perfectWidth * .5f + 2f)
            {
                return Vector3.zero;
            }
            ret.x = cameraMaxX - uiMaxX;
            ret.z = -1f;
        }
        // When the rect sticks out on both sides, the right-side result overwrites the left one.
        if (uiMinX - cameraMinX > 0.1f)
        {
            if (cameraMinX >= centerX + ScreenAdaption.perfectWidth * .5f - 2f)
            {
                return Vector3.zero;
            }
            ret.x = cameraMinX - uiMinX;
            ret.z = -1f;
        }

        UnityEngine.Debug.Log("offset: " + ret);
        return ret;
    }

    /// <summary>
    /// Sets the position without clamping, then refreshes the parallax layers and the scene UI.
    /// </summary>
    public void SetCameraPos(Vector3 pos)
    {
        this.transform.position = pos;
        SetBackgroundPos();
        SceneUIPanel.instance.SynchronizePos();
    }

    void SetBackgroundPos()
    {
        if (null != LevelInfo.GetInstance())
        {
            List<SceneLayerData> keyValuePairs = LevelInfo.GetInstance().sceneLayerList;
            if (keyValuePairs == null) { return; }
            // Each layer shifts by the camera's horizontal distance from centre times its
            // moveFactor. A camera 4 right of centre with factor 0.5 puts the layer 2 right of its
            // initial x, and y and z stay at their initial values.
            float cameraDis = this.transform.position.x - screenAdaption.cameraBgCenterPos.x;

            foreach (var keyValuePair in keyValuePairs)
            {
                keyValuePair.layer.position = new Vector3(keyValuePair.initialLayerPos.x + (cameraDis * keyValuePair.moveFactor), keyValuePair.initialLayerPos.y, keyValuePair.initialLayerPos.z);
            }

        }
    }
}
