/*
 * Grid row for one mail: it fills the localized title, a relative age label, a status icon and an
 * attachment marker from the mail data. Selection state drives a highlight sprite, and the check
 * button sends a read request with the mail's key.
 */
using UnityEngine;


public class UIMailItem : UISuperGridItemCtrl
{
    public MailData mailData;
    public UISprite select;
    public UIImageCtrl icom;
    public UILabel time;
    public UILabel title;
    public GameObject fujian;


    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Every row starts deselected; the adapter sets the selected row afterwards.
        SetSelectedState(false);

        mailData = data.mDataBase as MailData;
        if (mailData != null && mailData.email != null)
        {
            title.text = string.Format(StormLocalization.Get(mailData.email.title), mailData.email.titleParamList.ToArray()) ;
        }

        ShowTime();
        ShowIcon();
        // Status 3 always hides the marker; otherwise it shows only when the mail has rewards.
        if (mailData.email.status == 3)
        {
            fujian.SetActive(false);
        }
        else
        {
            if(mailData.email.rewardDataList.Count>0)
            {
                fujian.SetActive(true);
            }
            else{
                fujian.SetActive(false);
            }
        }
        
    }
    
    void ShowTime()
    {
        // Age is server time minus create time, in the same units as the constants below, which
        // count a minute as 60,000.
        long diffTime = SystemDataCenter.GetServerTime() - mailData.email.createtime;
        long millisecondOfMin = 1000 * 60;
        long millisecondOfHour = 60 * millisecondOfMin;
        long millisecondOfDay = 24 * millisecondOfHour;

        // Example: a difference of 7,200,000 is below a day (86,400,000) but at least an hour
        // (3,600,000), so the hour text gets 7,200,000 / 3,600,000 = 2. Anything under a minute,
        // including negative values, gets the fixed seconds text.
        if (diffTime >= millisecondOfDay)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_DAY"), diffTime / millisecondOfDay);
        }
        else if (diffTime < millisecondOfDay && diffTime >= millisecondOfHour)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_HOUR"), diffTime / millisecondOfHour);
        }
        else if (diffTime < millisecondOfHour && diffTime >= millisecondOfMin)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_MINUTE"), diffTime / millisecondOfMin);
        }
        else
        {
            time.text = StormLocalization.Get("MAIL_TIME_SECOND");
        }
    }

    void ShowIcon()
    {
        // Status 1 gets one icon, statuses 2 and 3 share another, and any other status leaves the
        // icon unchanged.
        if (mailData.email.status == 1)
        {
            icom.SetImage(9003001);
        }
        else if (mailData.email.status == 2 || mailData.email.status == 3)
        {
            icom.SetImage(9003002);
        }

    }


    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    public void OnAnnexClick()
    {

    }

    public void OnCheckClick()
    {
        EmailCGMessage.CG_Read_Email(mailData.email.key);
    }
}
