using UnityEngine;

/// <summary>
/// Reward chest of the daily tasks: closed until the day's points reach its code, then ready to
/// open, then opened once claimed. A click shows its rewards on the daily task panel.
/// </summary>
public class UIDailyTaskBox : MonoBehaviour
{
    public UILabel lblPoints;
    public GameObject closedObj;
    public GameObject canOpenObj;
    public GameObject openedObj;
    [HideInInspector]
    public dailychestTemplateVO tmplData;
    [HideInInspector]
    public BoxStaus status;

    private UIDailyTaskPanel panel;

    public void SetInfo(dailychestTemplateVO tmpl, UIDailyTaskPanel taskPanel)
    {
        tmplData = tmpl;
        panel = taskPanel;
        if (DailyTaskDatacenter.boxList.Contains(tmpl.code))
        {
            status = BoxStaus.Opened;
        }
        else
        {
            status = DailyTaskDatacenter.integral >= tmpl.code ? BoxStaus.CanOpen : BoxStaus.close;
        }
        lblPoints.text = tmpl.code.ToString();
        closedObj.SetActive(status == BoxStaus.close);
        canOpenObj.SetActive(status == BoxStaus.CanOpen);
        openedObj.SetActive(status == BoxStaus.Opened);
    }

    void OnClick()
    {
        panel.ShowBoxRewardPanel(this);
    }
}
