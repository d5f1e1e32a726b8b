/*
 * Renders effectCamera into a RenderTexture shown through a UITexture, and closes itself once a
 * configured time has passed. _OnOpen reads that time, creates the texture once, then starts
 * rendering. Drag handlers move an erase transform under the touch. SetEffect moves a transform
 * onto the UI at the screen point of a world position. The static instance is set only while
 * rendering.
 */
using UnityEngine;

public class UIScreenEffectPanel : UIPanelCtrlBase
{
	public Camera effectCamera;

	public UITexture uiTexture;

	public Transform transEarse;

	public float updateDuration = 3f;

	private RenderTexture cameraRT;

	public bool updateRT;

	public float updateTimer;

	public float uiCameraWidthOff;

	public float uiCameraHeightOff;

	public static UIScreenEffectPanel instance;

	protected override void _OnOpen(params object[] obj)
	{
		// obj[0] must be a boxed int id, which StaticDataCenter.GetTime turns into the duration.
		updateDuration = StaticDataCenter.GetTime((int)obj[0]);
		CreateRenderTexture();
		StartRender();
	}

	protected override void _OnClose()
	{
		ClearRender();
	}

	public void CreateRenderTexture()
	{
		// The texture is created only once and then reused, sized to the camera's pixels at that
		// moment.
		if (!(cameraRT != null))
		{
			cameraRT = new RenderTexture(effectCamera.pixelWidth, effectCamera.pixelHeight, 0, RenderTextureFormat.ARGB32);
			cameraRT.name = "effect";
			effectCamera.targetTexture = cameraRT;
			uiTexture.mainTexture = cameraRT;
			// For activeHeight 720 on a 16:9 screen this gives 360 and 640.
			uiCameraHeightOff = (float)UIRoot.list[0].activeHeight * 0.5f;
			uiCameraWidthOff = uiCameraHeightOff * (float)Screen.width / (float)Screen.height;
			Debug.Log($"CreateRenderTexture - {uiCameraWidthOff}, {uiCameraHeightOff}");
		}
	}

	public void StartRender()
	{
		instance = this;
		updateRT = true;
		updateTimer = 0f;
		// Create allocates the texture again after ClearRender has released it.
		cameraRT.Create();
		effectCamera.gameObject.SetActive(true);
		uiTexture.gameObject.SetActive(true);
	}

	public void ClearRender()
	{
		instance = null;
		uiTexture.gameObject.SetActive(false);
		effectCamera.gameObject.SetActive(false);
		cameraRT.Release();
		OnDragEnd();
		updateRT = false;
	}

	public void SetEffect(Transform trans, Vector3 pos, Quaternion rot)
	{
		trans.parent = base.transform;
		// The world position goes to screen space through the main camera, then, with z zeroed,
		// back into world space through the UI camera.
		Vector3 position = Camera.main.WorldToScreenPoint(pos);
		position.z = 0f;
		position = UICamera.currentCamera.ScreenToWorldPoint(position);
		trans.position = position;
		trans.rotation = Quaternion.identity;
		trans.localScale = Vector3.one;
	}

	public void OnDragStart()
	{
		OnDrag();
		transEarse.gameObject.SetActive(true);
	}

	public void OnDrag()
	{
		Vector3 position = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
		transEarse.position = position;
	}

	public void OnDragEnd()
	{
		// The eraser is moved far off screen before it is hidden.
		transEarse.localPosition = new Vector3(10000f, 0f, 0f);
		transEarse.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (updateRT)
		{
			updateTimer += Time.deltaTime;
			// updateRT stays true until ClearRender runs, so this check continues on later frames.
			if (updateTimer > updateDuration)
			{
				CloseClick();
			}
		}
	}
}
