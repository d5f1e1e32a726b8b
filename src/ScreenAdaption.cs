using UnityEngine;

/// <summary>
/// Fits the scene camera to the screen whenever the screen size changes, so that the background of
/// perfectWidth x perfectHeight fills it, and tells onScreenResolutionChanged. PlayFocusAnimation
/// zooms the camera in and back out to its fitted size.
/// </summary>
public class ScreenAdaption : MonoBehaviour
{
    public static float perfectWidth = 960f;
    public static float perfectHeight = 640f;
    public static event VoidDelegate onScreenResolutionChanged;

    public EmSceneType sceneType = EmSceneType.PVEBattle;
    [HideInInspector]
    public Vector3 cameraBgCenterPos;
    public float focusScale = 0.8f;
    public float focusDuration = 0.5f;

    private Camera myCamera;
    private int lastWidth;
    private int lastHeight;
    private float fittedSize;
    private float focusTime = -1f;

    void Start()
    {
        myCamera = GetComponent<Camera>();
        cameraBgCenterPos = transform.localPosition;
    }

    void Update()
    {
        if (lastWidth != Screen.width || lastHeight != Screen.height)
        {
            lastWidth = Screen.width;
            lastHeight = Screen.height;
            // The whole height shows on screens narrower than the background, the whole width on wider ones.
            if ((float)Screen.width / Screen.height < perfectWidth / perfectHeight)
            {
                fittedSize = perfectHeight * 0.5f;
            }
            else
            {
                fittedSize = perfectWidth * Screen.height / Screen.width * 0.5f;
            }
            myCamera.orthographicSize = fittedSize;
            if (onScreenResolutionChanged != null)
            {
                onScreenResolutionChanged();
            }
        }
        if (focusTime >= 0f)
        {
            focusTime += Time.deltaTime;
            float t = Mathf.Clamp01(focusTime / focusDuration);
            myCamera.orthographicSize = fittedSize * Mathf.Lerp(focusScale, 1f, t);
            if (t >= 1f)
            {
                focusTime = -1f;
            }
        }
    }

    public void PlayFocusAnimation()
    {
        focusTime = 0f;
    }
}
