using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List whose items are made at run time from the item prefab, one per datum, under the grid
/// that lays them out.
/// </summary>
public class UIDynamicListCtrl : MonoBehaviour
{
    public GameObject itemPrefab;
    public UIGrid grid;

    private List<UIDynamicListItemCtrlBase> items = new List<UIDynamicListItemCtrlBase>();

    public void SetList(int count, object dataList)
    {
        while (items.Count < count)
        {
            items.Add(NGUITools.AddChild(grid.gameObject, itemPrefab).GetComponent<UIDynamicListItemCtrlBase>());
        }
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(i < count);
            if (i < count)
            {
                items[i].SetData(i, dataList);
            }
        }
        grid.Reposition();
    }
}
