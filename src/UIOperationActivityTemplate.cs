using UnityEngine;

/// <summary>
/// Base of an operation activity page inside its panel: the activity's name, notice and time left;
/// a page shows one OperationActiviyData at a time.
/// </summary>
public class UIOperationActivityTemplate : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblNotice;
    public UICountDownTimer countDownTimer;

    protected UIPanelCtrlBase parentPanel;
    protected OperationActiviyData activityData;

    public virtual void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        this.parentPanel = parentPanel;
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }

    public virtual void Init()
    {
        lblName.text = activityData.activityListData.activityName;
        lblNotice.text = activityData.activityListData.activityNotice;
    }

    /// <summary>
    /// The time left in milliseconds, as days and h:mm:ss.
    /// </summary>
    public void ShowTimeLabel(long time, UILabel label)
    {
        long day = time / 1000 / 3600 / 24;
        long hour = time / 1000 / 3600 % 24;
        long min = time / 1000 % 3600 / 60;
        long sec = time / 1000 % 60;
        label.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}", day, hour, min, sec, StormLocalization.Get("Id_General_Day"));
    }
}
