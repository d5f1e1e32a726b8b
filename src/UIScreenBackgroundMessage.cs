using UnityEngine;

/// <summary>
/// Marks the full-screen UI background; the guide binds to backgroundGo. The touches it takes (where no widget is) go on
/// to InputManager, which finds what they touch in the scene.
/// </summary>
public class UIScreenBackgroundMessage : MonoBehaviour
{
    public static GameObject backgroundGo;

    void Awake()
    {
        backgroundGo = gameObject;
    }

    void OnPress(bool isDown)
    {
        InputManager.OnPress(UICamera.currentTouch.pos, isDown);
    }

    void OnClick()
    {
        InputManager.OnClick(UICamera.currentTouch.pos);
    }

    void OnDragStart()
    {
        InputManager.OnDragStart();
    }

    void OnDrag(Vector2 delta)
    {
        InputManager.OnDrag(delta);
    }

    void OnDragEnd()
    {
        InputManager.OnDragEnd();
    }
}
