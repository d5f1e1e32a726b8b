using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tab bar: one button per tab. A click asks checkFunctionName(index) of the handler when one is
/// set (it selects the tab itself if allowed), or selects the tab. Selecting tells the handler
/// selectFunctionName(index); the selected tab's button is disabled, the others enabled, and its
/// page (pageList, by index) shown, the others hidden.
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    public List<UIButton> cellList = new List<UIButton>();
    // The EmTabIndices name (or number) of each tab, for GetCellStringIndex.
    public string[] cellStringIndex;
    public List<GameObject> pageList = new List<GameObject>();
    public GameObject handleObject;
    public string selectFunctionName = "OnTabSelected";
    public string checkFunctionName;
    [HideInInspector]
    public int curSelect = -1;

    void Start()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            int index = i;
            EventDelegate.Add(cellList[i].onClick, () => OnCellClicked(index));
        }
    }

    void OnCellClicked(int index)
    {
        if (string.IsNullOrEmpty(checkFunctionName))
        {
            SelectTab(index);
        }
        else
        {
            handleObject.SendMessage(checkFunctionName, index);
        }
    }

    public virtual void SelectTab(int index)
    {
        curSelect = index;
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].isEnabled = i != index;
        }
        for (int i = 0; i < pageList.Count; i++)
        {
            pageList[i].SetActive(i == index);
        }
        handleObject.SendMessage(selectFunctionName, index);
    }

    public void ReSelect()
    {
        SelectTab(curSelect);
    }

    public EmTabIndices GetCellStringIndex(int index)
    {
        return (EmTabIndices)Enum.Parse(typeof(EmTabIndices), cellStringIndex[index]);
    }
}
