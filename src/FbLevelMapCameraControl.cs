#if UNITY_EDITOR
#endif
using UnityEngine;

public class FbLevelMapCameraControl : MonoBehaviour {
	private const float			DRAG_INERTIA_TIME = 0.5f;
	private const float			DIST_TO_VIEW_HEIGHT = 2.41421f;
	private const float			VIEW_HEIGHT_TO_DIST = 0.41421f;
	public const float			SLIDE_TIME_THRESHOLD = 0.3f;
	public const float			SLIDE_ANGLE_THRESHOLD = 0.9f;
	public float				nearFocus = 0.8f;
	public float				moveTime = 1.0f;
	public float				focusTime = 1.0f;
	public float				cancelFocusTime = 1.0f;
	public float				dockTime = 1.0f;
	public Vector2				mapSize;
	public Transform			myCamera;
	public AnimationCurve		moveCurve;
	public AnimationCurve		focusCurve;

	private float				lastScreenWidth;
	private float				lastScreenHeight;
	private Vector3				cameraDefaultPos;
	private bool				isFocusTo;
	private bool				isCancelFocus;
	private Vector3				startPos;
	private Vector3				moveDelta;
	private bool				isDockingEdge;
	private float				timer;

	public Vector2				mapViewSize;
	private Rect				totalMapViewRect;
	public Rect					curMapViewRect;
	public Rect					leftMapViewRect;		//露出来的一部分
	public Rect					rightMapViewRect;		//露出来的一部分
	private Rect				curCameraViewRect;
	private Vector3				dragStartPos;
	private Vector2				dragDir;
	private bool				isDragInertia;
	private float				dragInertiaTime;
	private float				dragStartTime;
	private VoidDelegate		moveToFocusEndCallback;
	private VoidDelegate		cancelFocusEndCallback;
	private bool				hasFocused;
	private bool				enableDrag;
	private GameObject			pressObj;

	private bool				hasAdaptToScreen;

	void Start() {
	}
	
	void Update() {
		if (isFocusTo) {
			Update_FocusTo();
		}
		else if (isCancelFocus) {
			Update_CancelFocus();
		}
		else if (isDockingEdge) {
			Update_DockingEdge();
		}
		else if (isDragInertia) {
			Update_DragInertia();
		}
		else {
			Update_MouseEvent();
			Update_ScreenSize();
		}
	}

	void Update_FocusTo() {
		float dTime = 0.04f;
		if (dTime > Time.deltaTime) {
			dTime = Time.deltaTime;
		}
		timer += dTime;
		float rateMove = 1.0f;
		if (timer < moveTime) {
			rateMove = timer/moveTime;
		}
		Vector3 pos = startPos + moveDelta * moveCurve.Evaluate(rateMove);
		float rateFocus = (timer < focusTime)? timer/focusTime : 1.0f;
		rateFocus = 1.0f - (1.0f - nearFocus) * focusCurve.Evaluate(rateFocus);
		pos.z = cameraDefaultPos.z * rateFocus;
		SetCameraPos(pos, true);

		if (timer >= moveTime && timer >= focusTime) {
			if (moveToFocusEndCallback != null) {
				moveToFocusEndCallback();
			}
			isFocusTo = false;
		}
	}

	void Update_CancelFocus() {
		float dTime = 0.04f;
		if (dTime > Time.deltaTime) {
			dTime = Time.deltaTime;
		}
		timer += dTime;
		float rate = 1.0f;
		if (timer < cancelFocusTime) {
			rate = timer/cancelFocusTime;
		}
		Vector3 pos = myCamera.localPosition;
		pos.z = cameraDefaultPos.z * (nearFocus + (1.0f - nearFocus) * focusCurve.Evaluate(rate));
		SetCameraPos(pos, true);

		if (timer >= cancelFocusTime) {
			if (cancelFocusEndCallback != null) {
				cancelFocusEndCallback();
			}
			isCancelFocus = false;
			hasFocused = false;
		}
	}

	void Update_DragInertia() {
		Vector2 delta = NGUIMath.SpringLerp(Vector2.zero, dragDir, 10, Time.deltaTime);
		float dTime = 0.04f;
		if (dTime > Time.deltaTime) {
			dTime = Time.deltaTime;
		}
		timer += dTime;
		if (!MoveCamera(delta) || timer >= DRAG_INERTIA_TIME) {
			isDragInertia = false;
		}
	}

	void Update_DockingEdge() {
		float dTime = 0.04f;
		if (dTime > Time.deltaTime) {
			dTime = Time.deltaTime;
		}
		timer += dTime;
		float rate = 1.0f;
		if (timer < dockTime) {
			rate = timer/dockTime;
		}
		Vector3 pos = startPos + moveDelta * moveCurve.Evaluate(rate);
		SetCameraPos(pos, false);

		if (timer >= dockTime) {
			isDockingEdge = false;
		}
	}

	void Update_ScreenSize() {
		float width = Screen.width;
		float height = Screen.height;
		if (lastScreenWidth != width || lastScreenHeight != height) {
			lastScreenWidth = width;
			lastScreenHeight = height;
			AdaptToScreen(1.0f);
		}
	}

	void Update_MouseEvent() {
		bool down = Input.GetMouseButtonDown(0);
		bool up = Input.GetMouseButtonUp(0);
		if (!down && !up) {
			return;
		}
		Camera cam = myCamera.GetComponent<Camera>();
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits = Physics.RaycastAll(ray, cam.farClipPlane - cam.nearClipPlane, 1 << LayerMask.NameToLayer("UILevelMap"));
		if (hits.Length > 0) {
			int[] depths = new int[hits.Length];
			for (int i = 0; i < hits.Length; ++i) {
				GameObject obj = hits[i].collider.gameObject;
				UIWidget widget = obj.GetComponent<UIWidget>();
				if (widget != null && widget.panel != null) {
					depths[i] = widget.panel.depth * 1000 + widget.depth;
				}
				else {
					UIPanel pnl = GetUIPanelInAncestor(obj.transform);
					if (pnl != null) {
						depths[i] = pnl.depth * 1000;
					}
				}
			}
			int maxI = -1;
			for (int i = 0; i < hits.Length; ++i) {
				if (maxI < 0) {
					maxI = i;
				}
				else if (depths[i] > depths[maxI]) {
					maxI = i;
				}
			}
			GameObject hitObj = hits[maxI].collider.gameObject;
			if (down) {
				pressObj = hitObj;
			}
			else {
				if (pressObj == hitObj) {
					if (hitObj.name.Contains("FbLevelNormalItem")) {
						hitObj.GetComponent<FbLevelNormalItem>().OnClick();
					}
				}
				else {
					pressObj = null;
				}
			}
		}
	}

	UIPanel GetUIPanelInAncestor(Transform t) {
		UIPanel ret = null;
		while (t != null) {
			ret = t.GetComponent<UIPanel>();
			if (ret != null) {
				return ret;
			}
			t = t.parent;
		}
		return ret;
	}

	private void OnClick() {
	}

	private void OnDragStart() {
		dragStartPos = Input.mousePosition;
		dragStartTime = Time.realtimeSinceStartup;
	}

	private void OnDrag(Vector2 delta) {
		if (!enableDrag) {
			return;
		}
		if (isCancelFocus || isFocusTo) {
			return;
		}
		delta.x = -delta.x;
		delta.y = -delta.y;
		MoveCamera(delta);
		dragDir = delta;
	}

	private void OnDragEnd() {
		if (!enableDrag) {
			return;
		}

		float deltaX = 0f;
		var delta = (Vector2)(Input.mousePosition - dragStartPos);
		float dt = Time.realtimeSinceStartup - dragStartTime;
		if (dt <= SLIDE_TIME_THRESHOLD) {
			float dot = Vector2.Dot(delta.normalized, Vector2.right);
			if (Mathf.Abs(delta.x) >= 50) {
				if (dot > SLIDE_ANGLE_THRESHOLD) {
					if (leftMapViewRect.width > 0) {
						deltaX = leftMapViewRect.xMax - curCameraViewRect.xMax;
					}
				}
				else if (dot < -SLIDE_ANGLE_THRESHOLD) {
					if (rightMapViewRect.width > 0) {
						deltaX = rightMapViewRect.xMin - curCameraViewRect.xMin;
					}
				}
			}
		}
		if (deltaX != 0) {
			isDockingEdge = true;
			// 设置吸附方向和距离
			moveDelta.x = deltaX;
			moveDelta.y = 0;
			moveDelta.z = 0;
			startPos = myCamera.transform.localPosition;
			timer = 0;
			return;
		}
		deltaX = 0;
		// 判断露出到当前视图的左边情况
		if (leftMapViewRect.width > 0) {
			float deltaX2 = leftMapViewRect.xMax - curCameraViewRect.xMin;
			if (deltaX2 > 0) {
				if (deltaX2 > curCameraViewRect.width * 0.5f) {
					deltaX = deltaX2 - curCameraViewRect.width;
				}
				else {
					deltaX = deltaX2;
				}
			}
		}
		// 判断露出到当前视图的右边情况
		if (rightMapViewRect.width > 0) {
			float deltaX2 = curCameraViewRect.xMax - rightMapViewRect.xMin;
			if (deltaX2 > 0) {
				if (deltaX2 > curCameraViewRect.width * 0.5f) {
					deltaX = curCameraViewRect.width - deltaX2;
				}
				else {
					deltaX = -deltaX2;
				}
			}
		}
		if (deltaX != 0) {
			isDockingEdge = true;
			// 设置吸附方向和距离
			moveDelta.x = deltaX;
			moveDelta.y = 0;
			moveDelta.z = 0;
			startPos = myCamera.transform.localPosition;
			timer = 0;
			return;
		}
		isDragInertia = true;
		timer = 0;
	}

	bool MoveCamera(Vector2 delta) {
		Vector3 pos = myCamera.localPosition;
		pos.x += delta.x;
		pos.y += delta.y;
		int edgeFlag = SetCameraPos(pos, false);
		return ((edgeFlag & 3) == 0 || (edgeFlag & 12) == 0);
	}

	/// <summary>
	/// 设置摄像头位置
	/// </summary>
	/// <param name="pos">指定位置.</param>
	/// <param name="clampAtLocal">true:限定在本关卡范围内,false:限定在总范围.</param>
	public int SetCameraPos(Vector3 pos, bool clampAtLocal) {
		int ret = 0;
		Rect cameraViewRect = CalculateCameraViewRect(pos);
		Rect viewRect;
		if (clampAtLocal) {
			viewRect = curMapViewRect;
		}
		else {
			viewRect = totalMapViewRect;
		}
		if (cameraViewRect.xMin < viewRect.xMin) {
			ret += 1;
			pos.x = viewRect.xMin + cameraViewRect.width * 0.5f;
		}
		else if (cameraViewRect.xMax > viewRect.xMax) {
			ret += 2;
			pos.x = viewRect.xMax - cameraViewRect.width * 0.5f;
		}
		if (cameraViewRect.yMin > viewRect.yMin) {
			ret += 4;
			pos.y = viewRect.yMin + cameraViewRect.height * 0.5f;
		}
		else if (cameraViewRect.yMax < viewRect.yMax) {
			ret += 8;
			pos.y = viewRect.yMax - cameraViewRect.height * 0.5f;
		}
		myCamera.localPosition = pos;
		curCameraViewRect = cameraViewRect;

		// 看到右边界了，换下一关了
		const float onLimitDelta = 10.0f;		// 换到下一关界限差值，实际屏幕中间点与关卡左右边缘点的差值
		if (rightMapViewRect.width > 1 && Mathf.Abs(curCameraViewRect.xMin - rightMapViewRect.xMin) < onLimitDelta) {
			UIFbLevelPanel.instance.OnBtnNextUnitClicked();
		}
		// 看到左边界了，换上一关了
		if (leftMapViewRect.width > 1 && Mathf.Abs(curCameraViewRect.xMax - leftMapViewRect.xMax) < onLimitDelta) {
			UIFbLevelPanel.instance.OnBtnPreUnitClicked();
		}
		return ret;
	}

	void AdaptToScreen(float focus) {
		hasAdaptToScreen = true;
		// 地图单元实际大小
		mapViewSize.x = mapSize.x;
		mapViewSize.y = mapSize.x * Screen.height/Screen.width;

		Vector3 pos = myCamera.localPosition;
		// 计算位置，高度看到刚好showSize的位置
		pos.z = -mapViewSize.y * 0.5f * DIST_TO_VIEW_HEIGHT;
		myCamera.localPosition = pos;
		cameraDefaultPos = pos;
	}

	Rect CalculateCameraViewRect(Vector3 cameraPos) {
		Rect rect = new Rect();
		float height = cameraPos.z * VIEW_HEIGHT_TO_DIST;
		float width = height * lastScreenWidth/lastScreenHeight;
		rect.xMin = cameraPos.x + width;
		rect.xMax = cameraPos.x - width;
		rect.yMin = cameraPos.y - height;
		rect.yMax = cameraPos.y + height;
		return rect;
	}

	public void FocusTo(Vector3 focusPos, VoidDelegate callback) {
		if (hasFocused) {
			return;
		}
		isFocusTo = true;
		startPos = myCamera.localPosition;
		moveDelta.x = focusPos.x - startPos.x;
		moveDelta.y = focusPos.y - startPos.y;
		moveDelta.z = 0;
		timer = 0;
		moveToFocusEndCallback = callback;
		hasFocused = true;
	}

	public void CancelFocus(VoidDelegate callback) {
		isCancelFocus = true;
		timer = 0;
		cancelFocusEndCallback = callback;
	}

	// 关卡数据初始化。必须先初始化。
	public void Init() {
		if (!hasAdaptToScreen) {
			Update_ScreenSize();
		}
		float width = mapViewSize.x * 0.5f;
		curMapViewRect.xMin = -width;
		curMapViewRect.xMax = width;
		width = mapViewSize.y * 0.5f;
		curMapViewRect.yMin = width;
		curMapViewRect.yMax = -width;

		int chapterCount = UIFbLevelPanel.maxChapterID;		// 副本章节
		totalMapViewRect.xMin = curMapViewRect.xMin;
		totalMapViewRect.xMax = curMapViewRect.xMin + mapViewSize.x * chapterCount;
		totalMapViewRect.yMin = curMapViewRect.yMin;
		totalMapViewRect.yMax = curMapViewRect.yMax;
	}
	
	// 关卡数据初始化。设置关卡数据
	public void SetMapView(int curIndex, bool left, bool right) {
		float width = mapViewSize.x * 0.5f;
		curMapViewRect.xMin = -width + curIndex * mapViewSize.x;
		curMapViewRect.xMax = width + curIndex * mapViewSize.x;
		width = mapViewSize.y * 0.5f;
		curMapViewRect.yMin = width;
		curMapViewRect.yMax = -width;
		
		leftMapViewRect = curMapViewRect;
		if (left) {
			leftMapViewRect.xMin -= mapViewSize.x;
			leftMapViewRect.xMax -= mapViewSize.x;
		}
		else {
			leftMapViewRect.width = 0;
		}
		
		rightMapViewRect = curMapViewRect;
		if (right) {
			rightMapViewRect.xMin += mapViewSize.x;
			rightMapViewRect.xMax += mapViewSize.x;
		}
		else {
			rightMapViewRect.width = 0;
		}
	}

	public void ResetCameraPos() {
		Vector3 pos = myCamera.transform.localPosition;
		pos.x = curMapViewRect.center.x;
		pos.y = curMapViewRect.center.y;
		myCamera.transform.localPosition = pos;
	}

	public void EnabelControl() {
		this.enabled = true;
		myCamera.gameObject.SetActive(true);
	}

	public void DisableControl() {
		this.enabled = false;
		myCamera.gameObject.SetActive(false);
	}

	public void EnableMapDrag(bool b) {
		enableDrag = b;
	}
}
