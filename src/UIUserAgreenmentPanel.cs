/*
 * Displays the user agreement in a scroll view and closes the panel on click.
 */
using UnityEngine;

//用户协议界面
public class UIUserAgreenmentPanel : UIPanelCtrlBase
{
    public UIPanel scrollViewPanel;
    public BoxCollider dragContentBoxCollider;
    public UIScrollView scrollView;

    void Update()
    {
        // Each frame the drag collider's center Y follows the panel's clip offset, so the
        // draggable area stays over the scrolled content.
        if (gameObject.activeInHierarchy)
        {
            //可拖拽区域
            dragContentBoxCollider.center = new Vector3(dragContentBoxCollider.center.x, scrollViewPanel.clipOffset.y, dragContentBoxCollider.center.z);
        }
    }

    private void OnClick()
    {
        this.CloseClick();
    }
}
