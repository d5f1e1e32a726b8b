/*
 * Warns that the treasure lucky value and the pet wish value will empty, and shows a live
 * countdown for each one above zero. Opened with any argument, it acts as an exit prompt whose
 * exit button stays disabled for a short countdown. Opened without arguments, it shows only the
 * hint and the confirm buttons. The exit countdown is a TimerSchedule entry under one key that is
 * added again on each tick and removed on close.
 */
using UnityEngine;

public class UILuckyValueHintPanel : UIPanelCtrlBase
{
    const string ScheduleKey = "UIHintGameExitScheduleKey";

    public GameObject treasureTip;
    public UICountDownTimer treasureCountDown;
    public GameObject petTip;
    public UICountDownTimer petCountDown;
    public UIGrid itemGrid;
    public UIButton3 exitBtn;
    public UILabel ExitLabel, ExitGrayLabel, CancelLabel, NoticeLabel;
    public GameObject exitbtnGroup, confirmBtnGroup;

    /// <summary>
    /// Ticks left before exit is allowed; at 0 the exit button is enabled and OnButtonExit may
    /// quit.
    /// </summary>
    int exitTime;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        //宝箱
        if (TreasureDataCenter.curLuckyValue > 0)
        {
            treasureTip.SetActive(true);
            // Remaining time is the last lucky-value time plus the configured countdown minus
            // server time, so 1000 + 3600 - 2000 leaves 2600.
            long time = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();
            treasureCountDown.enabled = true;
            treasureCountDown.StartCountDown(time, gameObject);
            treasureCountDown.SetShowTimeFunc(ShowTreasureTimeLabel);
        }
        else
        {
            treasureTip.SetActive(false);
        }

        //宠物
        if (PetDataCenter.openWishValue > 0)
        {
            petTip.SetActive(true);
            PetTemplateVO petVO = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
            long time2 = PetDataCenter.lastTime + petVO.cleaningTime - SystemDataCenter.GetServerTime();
            petCountDown.enabled = true;
            petCountDown.StartCountDown(time2, gameObject);
            petCountDown.SetShowTimeFunc(ShowPetTimeLabel);
        }
        else
        {
            petTip.SetActive(false);
        }

        if (obj.Length > 0)
        {
            // With neither countdown shown, the notice is placed at y 35, otherwise at y 168.
            if (PetDataCenter.openWishValue == 0 && TreasureDataCenter.curLuckyValue == 0)
            {
                NoticeLabel.transform.localPosition = new Vector3(0f, 35f, 0f);
            }
            else
            {
                NoticeLabel.transform.localPosition = new Vector3(0f, 168f, 0f);
            }
            exitbtnGroup.SetActive(true);
            confirmBtnGroup.SetActive(false);
            CancelLabel.text = StormLocalization.GetGULK("Id_General_Cancel");
            NoticeLabel.text = StormLocalization.GetGULK("Exit_lable");
            ExitLabel.text = StormLocalization.GetGULK("Exit_lable_Exit");
            DisableExit();
            
        }
        else
        {
            exitbtnGroup.SetActive(false);
            confirmBtnGroup.SetActive(true);
            NoticeLabel.text = StormLocalization.Get("LuckyValue_Hint_Info");
        }
        
        // Runs after the tips are toggled so the layout reflects which ones are active.
        itemGrid.Reposition();
    }

    public void ShowTreasureTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = string.Format(StormLocalization.Get("Treasure_AfterEmpty"), MUtils.GetHourMinuteSecondString(time));
    }

    public void ShowPetTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = string.Format(StormLocalization.Get("Pet_AfterEmpty"), MUtils.GetHourMinuteSecondString(time));
    }

    protected override void _OnClose()
    {
        base._OnClose();
        treasureCountDown.enabled = false;
        petCountDown.enabled = false;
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
        // Starts at 3: the label shows 3, each tick lowers it and shows 2, 1, then 0, and at 0
        // EnableExit runs, so three ticks pass.
        this.exitTime = 3;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), this.exitTime);
        exitBtn.isEnabled = false;
        ExitLabel.gameObject.SetActive(false);
        ExitGrayLabel.gameObject.SetActive(true);

        // Passes 1000 as the interval; CountDown adds the next tick itself while time remains.
        TimerSchedule.GetInstance().AddSchedule(ScheduleKey, this.CountDown, 1000);
    }

    void CountDown()
    {
        this.exitTime--;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), this.exitTime);
        if (this.exitTime > 0)
        {
            TimerSchedule.GetInstance().AddSchedule(ScheduleKey, this.CountDown, 1000);
        }
        else
        {
            EnableExit();
        }
    }

    public void OnButtonExit()
    {
        // Ignores presses until the countdown reaches 0.
        if (exitTime > 0)
        {
            return;
        }

        Application.Quit();
    }

    void OnClick()
    {
        CloseClick();
    }

    public void OnClickGoToPet()
    {
        // The target panel is opened before this one closes.
        UIPanelManagerLocal.instance.OpenPanel("City/PetPanel");
        CloseClick();
    }
    
    public void OnClickGoToTreasure()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel");
        CloseClick();
    }
}
