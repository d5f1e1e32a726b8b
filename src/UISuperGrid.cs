/*
 * Lays out one prefab instance per datum, reusing the instances it already has, and reports each
 * item once when it first comes into view. SetInfoList keeps itemObjList and itemInfoList aligned
 * by index, wires callbacks, fills and places each item, and resets the report set. LateUpdate
 * then checks unreported items every frame. The handler given to SetCallBackFunction is kept and
 * passed to items made later as well.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of one item per datum, made from an item prefab whose UISuperGridItemCtrl gets its datum
/// through SetInfo. Rows hold maxPerLine cells (all in one row when 0) and are as high as their
/// highest cell; clicks go to the handler given by SetCallBackFunction.
/// </summary>
public class UISuperGrid : MonoBehaviour
{
    public delegate void OnShowItem(int dataIndex);

    public int maxPerLine = 1;
    /// <summary>
    /// Parallel to itemInfoList by index; after SetInfoList both have itemInfoCount entries.
    /// </summary>
    public List<GameObject> itemObjList = new List<GameObject>();
    public List<UISuperGridItemInfo> itemInfoList = new List<UISuperGridItemInfo>();
    public int itemInfoCount;
    // Called once for each item that comes into the clip region of the grid's panel.
    public OnShowItem onShowItem;

    private GameObject itemPrefab;
    private GameObject handleObject;
    private string functionName;
    private bool isClickFunction = true;
    /// <summary>
    /// Indexes already passed to onShowItem; cleared whenever the data or objects are reset.
    /// </summary>
    private HashSet<int> shownItems = new HashSet<int>();

    public void SetInfoList<T>(List<T> dataList, GameObject prefab, bool isForceInit = false, bool isResetPosition = true)
    {
        // A new prefab or a forced init destroys all old objects; otherwise they are reused.
        if (isForceInit || prefab != itemPrefab)
        {
            ClearObjList();
        }
        itemPrefab = prefab;
        itemInfoList.Clear();
        // A null list counts as empty, which removes every item.
        foreach (T data in dataList ?? new List<T>())
        {
            UISuperGridItemInfo info = new UISuperGridItemInfo();
            info.mDataBase = data;
            itemInfoList.Add(info);
        }
        itemInfoCount = itemInfoList.Count;

        // Surplus objects are destroyed from the end and missing ones appended, so object i always
        // matches datum i.
        while (itemObjList.Count > itemInfoCount)
        {
            Destroy(itemObjList[itemObjList.Count - 1]);
            itemObjList.RemoveAt(itemObjList.Count - 1);
        }
        while (itemObjList.Count < itemInfoCount)
        {
            GameObject go = NGUITools.AddChild(gameObject, prefab);
            go.SetActive(true);
            itemObjList.Add(go);
        }

        float y = 0f;
        float rowHeight = 0f;
        for (int i = 0; i < itemInfoCount; i++)
        {
            UISuperGridItemCtrl item = itemObjList[i].GetComponent<UISuperGridItemCtrl>();
            item.nDataIndex = i;
            // The callback is set before SetInfo, so an item already knows its handler when it is
            // filled.
            item.SetCallback(handleObject, functionName, isClickFunction);
            item.SetInfo(itemInfoList[i]);

            // Example with maxPerLine 2 and cell heights 100, 150 and 80: items 0 and 1 share y 0
            // in columns 0 and 1, and the row height becomes 150. Item 2 then starts a new row at
            // (0, -150). With maxPerLine 0, column equals i and every item stays at y 0.
            int column = maxPerLine > 0 ? i % maxPerLine : i;
            if (column == 0 && i > 0)
            {
                y -= rowHeight;
                rowHeight = 0f;
            }
            itemInfoList[i].mPosition = new Vector3(column * item.cellWidth, y, 0f);
            itemObjList[i].transform.localPosition = itemInfoList[i].mPosition;
            rowHeight = Mathf.Max(rowHeight, item.cellHeight);
        }

        if (isResetPosition)
        {
            UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }
        }
        // Clearing first makes every item in view report again for the new data.
        shownItems.Clear();
        ReportShownItems();
    }

    public void SetCallBackFunction(GameObject handle, string function = null, bool isClickFun = true)
    {
        handleObject = handle;
        functionName = function;
        isClickFunction = isClickFun;
        foreach (GameObject go in itemObjList)
        {
            go.GetComponent<UISuperGridItemCtrl>().SetCallback(handle, function, isClickFun);
        }
    }

    public void SelectItem(int index)
    {
        for (int i = 0; i < itemInfoCount; i++)
        {
            // An index outside the range deselects every item.
            itemInfoList[i].bSelectedState = i == index;
            itemObjList[i].GetComponent<UISuperGridItemCtrl>().SetSelectedState(i == index);
        }
    }

    public GameObject GetItemObjectByDataIndex(int index)
    {
        return index >= 0 && index < itemObjList.Count ? itemObjList[index] : null;
    }

    public void ClearObjList()
    {
        foreach (GameObject go in itemObjList)
        {
            Destroy(go);
        }
        itemObjList.Clear();
        itemInfoList.Clear();
        itemInfoCount = 0;
        shownItems.Clear();
    }

    void LateUpdate()
    {
        ReportShownItems();
    }

    void ReportShownItems()
    {
        if (onShowItem == null)
        {
            return;
        }
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        for (int i = 0; i < itemInfoCount; i++)
        {
            if (shownItems.Contains(i))
            {
                continue;
            }
            // Without a clipping panel, every item counts as shown at once.
            if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
            {
                // Only the item's origin is tested: in panel space it must lie within half the
                // clip width of centre x and half the clip height of centre y.
                Vector3 pos = panel.transform.InverseTransformPoint(itemObjList[i].transform.position);
                Vector4 clip = panel.finalClipRegion;
                if (Mathf.Abs(pos.x - clip.x) > clip.z * 0.5f || Mathf.Abs(pos.y - clip.y) > clip.w * 0.5f)
                {
                    continue;
                }
            }
            shownItems.Add(i);
            onShowItem(i);
        }
    }
}
