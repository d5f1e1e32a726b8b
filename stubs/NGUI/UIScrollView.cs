// Stand-in for NGUI's UIScrollView: moves the content of a clipping panel under its clip region.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;
    bool mPressed;

    // The widgets' bounds in the scroll view's own space.
    public Bounds bounds => NGUIMath.CalculateRelativeWidgetBounds(transform);

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
    }

    // Lines the top left of the content up with the top left of the clip region.
    public void ResetPosition()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null) return;
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        float dx = movement == Movement.Vertical ? 0f : clip.x - clip.z * 0.5f - b.min.x;
        float dy = movement == Movement.Horizontal ? 0f : clip.y + clip.w * 0.5f - b.max.y;
        MoveRelative(new Vector3(dx, dy, 0f));
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    public void Press(bool pressed)
    {
        mPressed = pressed;
        if (pressed) DisableSpring();
    }

    public void Drag(Vector2 delta)
    {
        if (!mPressed) return;
        if (movement == Movement.Horizontal) delta.y = 0f;
        else if (movement == Movement.Vertical) delta.x = 0f;
        MoveRelative(new Vector3(delta.x, delta.y, 0f));
    }
}
