using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Accordion list: one item per datum from the item prefab, stacked from the top, each as high as
/// its title bar plus its content while open. A click on an item goes to the handler given by
/// SetCallBackFunction, which opens or closes items; with no handler the item opens or closes itself.
/// </summary>
public class UICollapsibleListCtrl : MonoBehaviour
{
    public GameObject itemPrefab;
    public List<UICollapsibleListItemCtrlBase> itemList = new List<UICollapsibleListItemCtrlBase>();

    private GameObject handleObject;
    private string functionName;

    public void Set(int count, object userData, int openIndex = -1, bool isForceInit = false, bool isResetPosition = false)
    {
        while (itemList.Count > (isForceInit ? 0 : count))
        {
            Destroy(itemList[itemList.Count - 1].gameObject);
            itemList.RemoveAt(itemList.Count - 1);
        }
        while (itemList.Count < count)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
            go.SetActive(true);
            itemList.Add(go.GetComponent<UICollapsibleListItemCtrlBase>());
        }
        for (int i = 0; i < count; i++)
        {
            UICollapsibleListItemCtrlBase item = itemList[i];
            item.listCtrl = this;
            item.myIndex = i;
            item.isCollapsed = i != openIndex;
            item.content.SetActive(!item.isCollapsed);
            item.SetData(i, userData);
        }
        Reposition();
        if (isResetPosition)
        {
            UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }
        }
    }

    public void SetCallBackFunction(GameObject handle, string function)
    {
        handleObject = handle;
        functionName = function;
    }

    public void Collapsible(int index, bool collapse, CommonDefine.voidfunc onFinished)
    {
        UICollapsibleListItemCtrlBase item = itemList[index];
        item.isCollapsed = collapse;
        item.content.SetActive(!collapse);
        Reposition();
        if (onFinished != null)
        {
            onFinished();
        }
    }

    internal void OnItemClicked(UICollapsibleListItemCtrlBase item)
    {
        if (handleObject != null && !string.IsNullOrEmpty(functionName))
        {
            handleObject.SendMessage(functionName, item);
        }
        else
        {
            item.ClickTitleBar();
        }
    }

    void Reposition()
    {
        float y = 0f;
        foreach (UICollapsibleListItemCtrlBase item in itemList)
        {
            item.transform.localPosition = new Vector3(0f, y, 0f);
            y -= item.titleBarHeight + (item.isCollapsed ? 0f : item.contentHeight);
        }
    }
}
