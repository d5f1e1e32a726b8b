/*
 * Counts down a number of milliseconds on the UILabel of the same GameObject, measuring elapsed
 * time by MUtils.GetUtcDateTimeJAVALong or by Time.time in milliseconds. StartCountDown stores the
 * settings and starts the count. Update then shows the remaining time each frame and sends the
 * warning message once. At zero it stops and sends endfunc to the handler through SendMessage.
 */
using UnityEngine;

public class UICountDownTimer : MonoBehaviour {

	private long time;
	private string endfunc;
	private GameObject handler;
	private UILabel timeLabel;
    private long warningTime;
	private string warningFunc;
	/// <summary>
	/// Custom formatter set through SetShowTimeFunc; it receives the remaining milliseconds and the
	/// label, and replaces the default hh:mm:ss text.
	/// </summary>
	public delegate void ShowTimeFunc(long time, UILabel label);

	public enum TimerType {
		SystemTime,
		UnityTime
	}

	private TimerType timerType = TimerType.SystemTime;
	private ShowTimeFunc showTimeFunc = null;

	private bool isTime = false;
	private long beginTime = 0;
	private bool isWarning = false;

	void Update() {
		if(!MUtils.IsActive(this.transform)) {
			return;
		}
        if (isTime)
        {
			long curTime = 0;
			if(this.timerType == TimerType.SystemTime) {
				curTime = MUtils.GetUtcDateTimeJAVALong() - beginTime;
			}else if(this.timerType == TimerType.UnityTime) {
				curTime = ((long)(Time.time*1000)) - beginTime;
			}else {
				curTime = MUtils.GetUtcDateTimeJAVALong() - beginTime;
			}
			// The warning fires once, when the remaining time is at or below warningTime while
			// still above zero, so the default warningTime of 0 never triggers it.
			long last = this.time - curTime;
			if(last > 0)
			{
				ShowTime(last);
				if(!isWarning && last <= warningTime) {
					this.warning();
				}
			}
			else
			{
				TimeOver();
			}
        }
    }

	public void StartCountDown(long time, GameObject handler, string endfunc = "TimeOver", UICountDownTimer.TimerType type = UICountDownTimer.TimerType.SystemTime, long warningTime=0, string warningFunc=null) {
		this.time = time;
		this.handler = handler;
		this.endfunc = endfunc;
		this.timerType = type;
        this.warningTime = warningTime;
		this.warningFunc = warningFunc;

		timeLabel = this.gameObject.GetComponent<UILabel>();

		// Without a UILabel on this object, the countdown does not start.
		if(timeLabel == null) {
			return;
		}

		this.BeginCountDown();
	}

	private void BeginCountDown() {
		isTime = true;
		isWarning = false;
		if(this.timerType == TimerType.SystemTime) {
			beginTime = MUtils.GetUtcDateTimeJAVALong();
		}else if(this.timerType == TimerType.UnityTime) {
			beginTime = (long)(Time.time*1000);
		}else {
			beginTime = MUtils.GetUtcDateTimeJAVALong();
		}
	}

	public void SetShowTimeFunc(ShowTimeFunc func) {
		this.showTimeFunc = func;
	}

    void ShowTime(long time)
    {
		if(this.showTimeFunc != null) {
			this.showTimeFunc(time, this.timeLabel);
		}else {
			// Example: 3,723,000 ms gives hour 1, minute 2 and sec 3, shown as 01:02:03.
			long hour = time / (1000*60*60);
			long minute = (time - hour*1000*60*60) / (60 * 1000);
			long sec = (time - hour*1000*60*60 - minute*60*1000) / 1000;
			timeLabel.text = ((hour < 10)?("0" + hour): ("" + hour)) + ":" + ((minute < 10)?("0"+minute):("" + minute)) + ":" + ((sec < 10)?("0" + sec):("" + sec));
		}
    }

    void TimeOver()
    {
        isTime = false;
        handler.SendMessage(endfunc);
    }
	
	void warning() {
		this.isWarning = true;
		if(this.warningFunc != null) {
			this.handler.SendMessage(this.warningFunc);
		}
	}
}
