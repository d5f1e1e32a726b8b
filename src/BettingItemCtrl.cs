/*
 * Grid item for one betting record: shows its time as a local hours:minutes clock and a localized
 * message with the bettor's name and diamond amount.
 */
using UnityEngine;

public class BettingItemCtrl : UISuperGridItemCtrl
{
    public UILabel labelTime;
    public UILabel labelReward;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        Rolemammon betInfo = (Rolemammon)data.mDataBase;

        // Multiplying by 10000 turns milliseconds into 100-nanosecond ticks, and a fixed tick
        // offset is added; ToLocalTime then treats this unspecified-kind value as UTC.
        System.DateTime time = new System.DateTime(621355968000000000 + betInfo.time * 10000);
        time = time.ToLocalTime();  //时区

        labelTime.text = string.Format("{0:D2}:{1:D2}", time.Hour, time.Minute);
        labelReward.text = string.Format( StormLocalization.Get("Betting_PlayerBettingMsg"), betInfo.name, betInfo.diamond  );
    }
}
