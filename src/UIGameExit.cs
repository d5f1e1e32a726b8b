/*
 * Confirms leaving the game, with the exit button locked for 3 seconds. Opening sets localized
 * labels and starts a countdown through TimerSchedule under a single key, re-added each second.
 * Closing removes that schedule. At 0 the button and normal label are restored, and exiting logs
 * out of platform 31 before quitting.
 */
using UnityEngine;


public class UIGameExit : UIPanelCtrlBase {
    const string ScheduleKey = "UIGameExitScheduleKey";

    public UIButton3 exitBtn;
    public UILabel ExitLabel;
    public UILabel ExitGrayLabel;
    public UILabel CancelLabel;
    public UILabel NoticeLabel;
    public GameObject exitRoot;

    int exitTime; 

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        CancelLabel.text = StormLocalization.GetGULK("Id_General_Cancel");
        NoticeLabel.text = StormLocalization.GetGULK("Exit_lable");
        ExitLabel.text = StormLocalization.GetGULK("Exit_lable_Exit");
        DisableExit();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey);
    }

    void EnableExit()
    {
        ExitLabel.gameObject.SetActive(true);    
        exitBtn.isEnabled = true;

        ExitGrayLabel.gameObject.SetActive(false);
    }


    void DisableExit()
    {
        // Each open resets the lock to 3 seconds.
        exitTime = 3;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);

        exitBtn.isEnabled = false;
        ExitLabel.gameObject.SetActive(false);

        ExitGrayLabel.gameObject.SetActive(true);

        // Fires after 1000 ms; CountDown adds it again while time remains.
        TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
    
    }

    /// <summary>
    /// From 3, the label shows 2, then 1, then 0. At 0 no new schedule is added and exit is
    /// enabled.
    /// </summary>
    void CountDown()
    {
        exitTime--;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        if (exitTime > 0)
        {
            TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
        }
        else
        {
            EnableExit();
        }
    }


    public void OnButtonExit()
    {
        // Ignores clicks that arrive before the countdown reaches 0.
        if (exitTime > 0) return;
        // Only platform type 31 logs out of the current platform controller before
        // Application.Quit.
        if (Main.platformType == 31)
        {
            BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platform != null)
            {
                platform.pxPlatformLogout();
            }
        }

        Application.Quit();
    }
}
