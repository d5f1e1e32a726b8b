using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Log tab of the club info panel: the club's log, newest first, each line its time and the text
/// of its log template filled with the line's parameters.
/// </summary>
public class UIClubInfoLogPage : MonoBehaviour
{
    public UILabel lblLog;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_LOG_INFO, UpdateLog, true);
    }

    public void CloseThisPanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_LOG_INFO, UpdateLog);
        gameObject.SetActive(false);
    }

    void UpdateLog(params object[] objs)
    {
        List<LogInfoBean> logList = ClubDataCenter.clubLogList;
        StringBuilder sb = new StringBuilder();
        if (logList != null)
        {
            foreach (LogInfoBean log in logList)
            {
                ClubLogTemplateVO tmpl = ClubLogTemplateVODataCenter.GetTemplateVO(log.modelId, false);
                string text = tmpl == null ? string.Empty : string.Format(StormLocalization.Get(tmpl.contentID), log.parameterList.ToArray());
                sb.AppendLine(MUtils.GetTimeStringByJAVALong(log.logTime, "MM/dd HH:mm") + "  " + text);
            }
        }
        lblLog.text = sb.ToString().TrimEnd();
    }
}
