/*
 * Fits an orthographic camera to the current screen size by scene type. Start caches the camera
 * and its starting local position; after that, Update re-adapts only when the screen size differs
 * from the last size handled. When interCameraPos is set, the camera position is blended by aspect
 * ratio. Then AdaptToResolution sets the orthographic size. PVE and Login fit the perfect width,
 * UI fits whichever side limits, None uses a fixed half-height, and PvpPlayer leaves the camera
 * untouched.
 */
using UnityEngine;
using FengBao_StaticData;

public class ScreenAdaptionOnly : MonoBehaviour {
    public bool executeInEditMode = false;
    public bool interCameraPos = false;

    public EmSceneType sceneType = EmSceneType.PVEBattle;

    public Vector3 cameraPos16v9;
    ///分辨率应大于1024*768
    public float perfectHeight = 640;
    public float perfectWidth = 960;

    private int gameViewScreenHeight;
    private int gameViewScreenWidth;
    private int lastWidth;
    private int lastHeigth;

    private Camera myCamera;
    [HideInInspector]
    public Vector3 cameraBgCenterPos;

    public Transform backgroundGO;

    private void Start()
    {
        myCamera = gameObject.GetComponent<Camera>();
        myCamera.farClipPlane = 5000;

        // OR-ing the bit adds the FadeGUI layer and keeps every layer the camera already renders.
        myCamera.cullingMask |= 1 << LayerMask.NameToLayer("FadeGUI");

        // Base position for all later moves; each adaptation recomputes from it, so repeated
        // resizes do not drift.
        cameraBgCenterPos = transform.localPosition;
    }

    void Update()
    {
        if (Application.isPlaying || executeInEditMode)
        {
            AdaptToCurrentScreen();
        }
    }

    void AdaptToCurrentScreen()
    {
        if (lastWidth != Screen.width || lastHeigth != Screen.height)
        {
            if (interCameraPos)
            {
                float t = (float)Screen.width / Screen.height;

                // At 4:3 (t about 1.3333) the blend factor is 0, giving cameraBgCenterPos. At 16:9
                // (t about 1.7778) it is about 1, giving cameraPos16v9. Lerp clamps the factor, so
                // narrower or wider screens stay at those two ends.
                myCamera.transform.localPosition = Vector3.Lerp(cameraBgCenterPos, cameraPos16v9, (t - 1.33333f) / 0.44444f);
            }
            else if (sceneType != EmSceneType.PvpPlayer)
            {
                myCamera.transform.localPosition = cameraBgCenterPos;
            }

            AdaptToResolution(Screen.width, Screen.height);
            // lastWidth and lastHeigth start at 0, so the first Update always adapts; storing the
            // size here stops the work until it changes again.
            lastWidth = Screen.width;
            lastHeigth = Screen.height;
        }
    }

    void AdaptToResolution(int screenWidth,int screenHeight)
    {
        //PVE战场
        if (sceneType == EmSceneType.PVEBattle)
        {
            // Shows exactly perfectWidth units across the screen. With width 960 on a 1280x720
            // screen: 960 / 1280 * 720 * 0.5 = 270.
            myCamera.orthographicSize = perfectWidth / screenWidth * screenHeight * 0.5f;
            return;
        }
        if (sceneType == EmSceneType.None)
        {
            myCamera.orthographicSize = perfectHeight * 0.5f;
            return;
        }
        //PVP战场
        if (sceneType == EmSceneType.PvpPlayer)
        {
            return;
        }
        //登录
        if (sceneType == EmSceneType.Login)
        {
            myCamera.orthographicSize = perfectWidth / screenWidth * screenHeight * 0.5f;
            // Moves the camera down by the shrink in half-height, so the bottom edge stays where a
            // full perfectHeight view would put it. Example: 320 - 270 = 50, and the centre y
            // becomes base y - 50.
            float deltaH = perfectHeight * 0.5f - myCamera.orthographicSize;
        
            Vector3 localPos = myCamera.transform.localPosition;
            localPos.y = cameraBgCenterPos.y - deltaH;
            myCamera.transform.localPosition = localPos;
            return;
        }
        //其他UI
        if (sceneType == EmSceneType.UI)
        {
            // Screens narrower than 960/640 = 1.5 (for example 1024x768 at 1.33) keep the full
            // perfect height of 640 and show less width. Wider screens (1280x720) get half-height
            // 960 * 720 / 1280 * 0.5 = 270, showing the full width.
            if ((float)screenWidth / screenHeight < perfectWidth / perfectHeight)
            {
                myCamera.orthographicSize = perfectHeight * 0.5f;
                
            }
            else
            {
                myCamera.orthographicSize = perfectWidth * screenHeight / screenWidth * 0.5f;
                
            }
            float deltaH = perfectHeight * 0.5f - myCamera.orthographicSize;

            Vector3 localPos = myCamera.transform.localPosition;
            localPos.y = cameraBgCenterPos.y - deltaH;
            myCamera.transform.localPosition = localPos;
            return;
        }

    }
}
