/*
 * Drives the main-city sign-in button. It picks one of three icons from the sign-in state, and in
 * the early seven-day case it runs a countdown label that refreshes once a second. Start asks for
 * sign-in data, and every delivery calls SetIcon. SetIcon snapshots the countdown and the local
 * clock. Update then counts down from that snapshot until zero and disables itself.
 */
using System;
using UnityEngine;

public class MainCityUIPanelSigninBtn : MonoBehaviour
{
    public GameObject thirtyDaysIcon;
    public GameObject sevenDayBefore2Icon;
    public GameObject sevenDayAfter2Icon;
    public UILabel countdownLabel;

    private long serverTimeGetTime;
    private long loginOutCountdown;
    private float timer;

    private void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.SignInData, OnSignInDataReceived, true);
    }

    private void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.SignInData, OnSignInDataReceived);
    }

    private void Update()
    {
        timer += Time.unscaledDeltaTime;
        if (timer >= 1f)
        {
            long elapse = DateTime.Now.Ticks - serverTimeGetTime;
            if (elapse < loginOutCountdown)
            {
                countdownLabel.text = MUtils.GetHourMinuteSecondString((loginOutCountdown - elapse) / TimeSpan.TicksPerMillisecond);
            }
            else
            {
                countdownLabel.text = string.Empty;
                // A disabled component gets no Update calls until SetIcon enables it again.
                enabled = false;
            }
            timer = 0;
        }
    }

    public void OnSignInDataReceived(params object[] args)
    {
        SetIcon();
    }

    public void SetIcon()
    {
        bool isSevenDaySignIn = SignInLogic.IsSevenDaySignIn();
        int signInDays = SignInLogic.GetSignInDays(1);
        thirtyDaysIcon.SetActive(!isSevenDaySignIn);
        sevenDayBefore2Icon.SetActive(isSevenDaySignIn && signInDays < 2);
        sevenDayAfter2Icon.SetActive(isSevenDaySignIn && signInDays >= 2);
        bool hasCountDown = sevenDayBefore2Icon.activeSelf;
        countdownLabel.gameObject.SetActive(hasCountDown);
        if (hasCountDown)
        {
            enabled = true;
            loginOutCountdown = Main.GetLoginOutCountdown();
            serverTimeGetTime = DateTime.Now.Ticks;
            // Starting the timer at 2 makes the next Update pass the one-second check at once, so
            // the label is filled on the first frame rather than a second later.
            timer = 2;
        }
        else
        {
            enabled = false;
        }
    }
}
