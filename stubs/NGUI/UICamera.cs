// Stand-in for NGUI's UICamera: the event camera, the touch being handled, and the screen-resize event.
// There is no input device, so touches are only those that a caller sets.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject current;
    }

    public delegate void OnScreenResize();

    public static OnScreenResize onScreenResize;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;

    int screenWidth, screenHeight;

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }

    void Update()
    {
        if (screenWidth == Screen.width && screenHeight == Screen.height) return;
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        if (onScreenResize != null) onScreenResize();
    }
}
