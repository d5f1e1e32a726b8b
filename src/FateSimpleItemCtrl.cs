/*
 * Dynamic-list row that shows one fate's name in a light or dark color depending on whether the
 * fate is obtained. SetData expects a List<FateItemData>. A wrong list type or an out-of-range
 * index logs an error, and a null template leaves the label as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FateSimpleItemCtrl : UIDynamicListItemCtrlBase
{
    public string fateNameDarkColor;
    public string fateNameLightColor;
    public UILabel textLabel;

    public override void SetData(int dataIndex, object _dataList)
    {
        List<FateItemData> dataList = _dataList as List<FateItemData>;
        if (dataList == null)
        {
            Debug.LogError("dataList is null");
            return;
        }

        if (dataIndex < 0 || dataIndex >= dataList.Count)
        {
            Debug.LogError("dataIndex is out of range");
            return;
        }

        FateItemData data = dataList[dataIndex];
        if (data.fateTmpl == null)
            return;

        string fateColor = string.Empty;
        if (data.hasGot)
        {
            fateColor = fateNameLightColor;
        }
        else
        {
            fateColor = fateNameDarkColor;
        }

        // Both colors are inspector strings placed inside an NGUI color tag, so they must be valid
        // tag contents.
        textLabel.text = string.Format("[{0}]{1}[-]", fateColor, StormLocalization.Get(data.fateTmpl.storyNameID));
    }
}
