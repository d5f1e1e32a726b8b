/*
 * Shows a jump activity. OnOpen checks that the first argument is activity data or closes the
 * view, Init starts a countdown to the activity's end, and the click handler jumps to the
 * activity's target.
 */
using UnityEngine;

public class UIOperationActivityTemplateJump : UIOperationActivityTemplate
{
	public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
	{
		base.OnOpen(parentPanel, obj);
		
		if (obj == null || obj.Length == 0)
		{
			this.OnClose();
			return;
		}

        OperationActiviyData operaData = obj[0] as OperationActiviyData;

		if (operaData == null)
		{
			this.OnClose();
			return;
		}

        this.activityData = operaData;
		this.Init();
	}
	
	public override void OnClose()
	{
		base.OnClose();
		
        this.activityData = null;
	}
	
	public override void Init()
	{
		base.Init();

        // Same countdown as the exchange view, but it reads the jump detail's end time.
        long lastTime = this.activityData.activityJumpDetail.endTime - SystemDataCenter.GetServerTime();
        this.countDownTimer.StartCountDown(lastTime, this.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime);
        this.countDownTimer.SetShowTimeFunc(this.ShowTimeLabel);
	}

    /// <summary>
    /// Relies on activityData from OnOpen; OnClose sets it to null.
    /// </summary>
    public void OnJumpClick()
    {
        OperationActivityDataCenter.Jump(this.activityData.activityJumpDetail.jumpTo);
    }
}
