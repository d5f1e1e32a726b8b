using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills a UISuperGrid and keeps its selection on the same datum when the list is refreshed;
/// the equality function tells which datum of the new list is the one selected before.
/// </summary>
public class GridAdapter : MonoBehaviour
{
    private UISuperGrid grid;
    private Func<object, object, bool> isEqual;
    private object selectedData;

    public void Init(UISuperGrid superGrid, Func<object, object, bool> equal)
    {
        grid = superGrid;
        isEqual = equal;
        selectedData = null;
    }

    public void SetInfoList<T>(List<T> dataList, GameObject prefab, GameObject handle, string functionName, bool isClickFun = true)
    {
        foreach (UISuperGridItemInfo info in grid.itemInfoList)
        {
            if (info.bSelectedState)
            {
                selectedData = info.mDataBase;
            }
        }
        grid.SetInfoList(dataList, prefab, false, grid.itemInfoCount == 0);
        grid.SetCallBackFunction(handle, functionName, isClickFun);
        for (int i = 0; i < dataList.Count; i++)
        {
            if (isEqual(dataList[i], selectedData))
            {
                grid.SelectItem(i);
                break;
            }
        }
    }

    // Selects the item as a click on it would.
    public void SelectIndex(int index)
    {
        selectedData = grid.itemInfoList[index].mDataBase;
        grid.SelectItem(index);
        grid.itemObjList[index].GetComponent<UISuperGridItemCtrl>().OnClick();
    }

    public void RefreshShowingItem()
    {
        for (int i = 0; i < grid.itemInfoCount; i++)
        {
            grid.itemObjList[i].GetComponent<UISuperGridItemCtrl>().SetInfo(grid.itemInfoList[i]);
        }
    }

    public void ClearObjList()
    {
        grid.ClearObjList();
    }
}
