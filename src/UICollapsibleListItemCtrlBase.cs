using UnityEngine;

/// <summary>
/// Item of a UICollapsibleListCtrl: a title bar, and content of contentHeight below it that shows
/// while the item is open. Subclasses fill it in SetData.
/// </summary>
public class UICollapsibleListItemCtrlBase : MonoBehaviour
{
    public float titleBarHeight = 60f;
    public GameObject content;
    [HideInInspector]
    public float contentHeight;
    [HideInInspector]
    public int myIndex;
    [HideInInspector]
    public bool isCollapsed = true;

    internal UICollapsibleListCtrl listCtrl;

    public virtual void SetData(int itemIndex, object userData)
    {
    }

    // Opens a closed item and closes an open one.
    public void ClickTitleBar()
    {
        listCtrl.Collapsible(myIndex, !isCollapsed, null);
    }

    public void HideClick(CommonDefine.voidfunc onHidden)
    {
        listCtrl.Collapsible(myIndex, true, onHidden);
    }

    void OnClick()
    {
        listCtrl.OnItemClicked(this);
    }
}
