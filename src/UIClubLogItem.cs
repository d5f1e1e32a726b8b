/*
 * Fills one club log row. The millisecond timestamp becomes a local month/day label and an HH:mm
 * label, and the template text is formatted with the entry's parameters. The template's
 * '#'-separated markers flag, by position, which parameters are localization keys; condition 9
 * also replaces the second parameter with an item name. These replacements overwrite the bean's
 * parameter list in place. The row and background heights are then derived from the label heights.
 */
using UnityEngine;
using System;

public class UIClubLogItem : UISuperGridItemCtrl
{
    public UILabel timeLabel;
    public UILabel logLabel;
    public UILabel downTimeLabel;
    public UISprite bg;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        LogInfoBean logInfo = data.mDataBase as LogInfoBean;
        TimeZone tz = TimeZone.CurrentTimeZone;

        // Milliseconds since 1970-01-01 UTC become ticks: each ms is 10,000 ticks, plus the tick
        // count of the Unix epoch. For example, logTime 1000 gives one second past the epoch,
        // which is then shifted to the local zone.
        long dtTicks = (logInfo.logTime * 10000) + 621355968000000000;
        DateTime dt = new DateTime(dtTicks);
        DateTime timeInfo = tz.ToLocalTime(dt);

        timeLabel.text = String.Format("{0}月{1}日", timeInfo.Month, timeInfo.Day);
        downTimeLabel.text = String.Format("{0:00}:{1:00}", timeInfo.Hour, timeInfo.Minute);
        ClubLogTemplateVO template = ClubLogTemplateVODataCenter.GetTemplateVO(logInfo.modelId, true);
        string[] markers = template.marker.Split('#');
        // Markers and parameters must pair one to one; a mismatch logs an error and shows a fixed
        // error text instead.
        if (markers.Length != logInfo.parameterList.Count)
        {
            Debug.LogError(String.Format("logInfo.parameterList count != markers.Length time {0}model id {1}", logInfo.logTime, logInfo.modelId));
            logLabel.text = StormLocalization.Get("club_log_item_error");
        }
        else
        {
            for (int i = 0; i < markers.Length; i++)
            {
                if (markers[i].Equals("1"))
                {
                    logInfo.parameterList[i] = StormLocalization.Get(logInfo.parameterList[i]);
                }
            }
            if (template.condition == 9)
            {
                // A non-numeric parameter or a failed item lookup is logged, and the parameter
                // keeps its raw value.
                try
                {
                    int itemModel = int.Parse(logInfo.parameterList[1]);
                    ItemTemplateVO itemTemp = StaticDataCenter.GetItemTemplateVO(itemModel);
                    logInfo.parameterList[1] = StormLocalization.Get(itemTemp.nameID);
                }
                catch(Exception e)
                {
                    Debug.LogError(e);
                }
            }
            logLabel.text = String.Format(StormLocalization.Get(template.contentID), logInfo.parameterList.ToArray());
        }
        
        // Example: labels 20 and 40 high give a cell height of 85 and a background height of 50.
        float height = timeLabel.height + logLabel.height + 25;
        cellHeight = height;
        bg.height = logLabel.height + 10;
    }
}
