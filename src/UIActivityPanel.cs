using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// Activity hub: one entry for each activity template whose function is open; an entry shows the
/// template's red point and opens its panel when tapped.
/// </summary>
public class UIActivityPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabActivityItem;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        List<ActivityTemplateVO> list = new List<ActivityTemplateVO>();
        foreach (ActivityTemplateVO activityData in ActivityTemplateVODataCenter.instance.array)
        {
            if (ActivityTemplateVOExpand.IsFunctionOpen(activityData))
            {
                list.Add(activityData);
            }
        }
        grid.SetInfoList<ActivityTemplateVO>(list, prefabActivityItem);
        // The free stamina's red point is worked out on the client; asked again so that its entry
        // shows it now.
        RedPointManager.GetInstance().CanStrengthRaise();
    }
}
