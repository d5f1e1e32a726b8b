/*
 * Confirmation prompt with a countdown for pet or treasure wish values. _OnOpen takes the
 * countdown and the prompt type, and ShowNotice starts a system-time timer whose text
 * SetCountDownTimer formats. The OK and Cancel buttons close the panel and run callbacks set
 * through SetClickFunc. If the checkbox is ticked when OK is pressed, the server date is stored in
 * PlayerPrefs under a key chosen by the type. Callbacks are cleared on close, so they must be set
 * again for each opening.
 */
using UnityEngine;

public class UILogPromptPanel : UIPanelCtrlBase 
{
    public UILabel emptyTip;
    public UICountDownTimer emptyCountDown;
    public UIToggle checkBox;

    // 保存到本地的数据
    private const string petPrefsKey = "PetPrefs";
    /// <summary>
    /// Both keys hold a date string in yyyyMMdd form.
    /// </summary>
    private const string treasurePrefsKey = "TreasurePrefs";

    private handlefunc okFunc;
    private handlefunc cancelfunc;
    private bool isTodayNoRemind;
    private EMPTYPROMPTTYPE emptyType;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // The arguments must be the countdown as a boxed long, then the prompt type; fewer than
        // two only logs an error.
        if(obj.Length > 1)
        {
            ShowNotice((long)obj[0],(EMPTYPROMPTTYPE)obj[1]);
        }
        else
        {
            Debug.LogError("obj's length is wrong!");
        }
    }

    private void ShowNotice(long tempCountDown, EMPTYPROMPTTYPE tempType)
    {
        // The checkbox starts unticked on every opening.
        checkBox.value = false;
        emptyTip.text = tempCountDown.ToString();
        emptyType = tempType;
        emptyCountDown.gameObject.SetActive(true);
        emptyCountDown.enabled = true;
        emptyCountDown.StartCountDown(tempCountDown, this.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime, 0, null);
        // On each tick, the timer text is formatted by SetCountDownTimer.
        emptyCountDown.SetShowTimeFunc(SetCountDownTimer);
    }

    public void SetClickFunc(handlefunc okfunc, handlefunc cancelfunc)
    {
        this.okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }
    private void SetCountDownTimer(long timer, UILabel label)
    {
        string desc = string.Empty;
        switch (emptyType)
        {
            case EMPTYPROMPTTYPE.PetTip:
                desc = StormLocalization.Get("pet_empty_wishValue");
                break;
            case EMPTYPROMPTTYPE.TreasureTip:
                desc = StormLocalization.Get("treasure_empty_wishValue");
                break;
            default:
                break;
        }
        // The suffix depends on the prompt type; other types show the time alone.
        label.text = MUtils.GetHourMinuteSecondString(timer) + desc;
    }

    protected override void _OnClose()
    {
        base._OnClose();
        this.okFunc = null;
        this.cancelfunc = null;
    }

    protected override void _OnPause()
    {
        base._OnPause();
        // Pausing the panel stops the countdown component from updating.
        emptyCountDown.enabled = false;
    }

    public void OnClickSure()
    {
        this.CloseClick();
        if (checkBox.value)
        {
            // The date comes from the server rather than the device, at day precision.
            string dateTime = SystemDataCenter.GetServerDateTime().Date.ToString("yyyyMMdd");
            switch(emptyType)
            {
                case EMPTYPROMPTTYPE.PetTip:
                    PlayerPrefs.SetString(petPrefsKey, dateTime);
                    break;
                case EMPTYPROMPTTYPE.TreasureTip:
                    PlayerPrefs.SetString(treasurePrefsKey, dateTime);
                    break;
            }   
        }
        if (okFunc != null)
        {
            okFunc();
        }
    }

    public void OnClickCancel()
    {
        this.CloseClick();
        if (cancelfunc != null)
        {
            cancelfunc();
        }
    }

    void OnClick()
    {
        this.CloseClick();
    }

    public delegate void handlefunc();
}
