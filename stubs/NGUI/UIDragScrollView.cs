// Stand-in for NGUI's UIDragScrollView: passes the presses and drags its object receives to the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView != null && NGUITools.GetActive(this)) scrollView.Drag(delta);
    }
}
