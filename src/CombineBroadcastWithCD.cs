/*
 * Schedules one broadcast to be pushed again and again into UICombineHornPanel's notice list, and
 * removes itself when it is done. SetBroadcastWithCD must run before Play, which starts repeating
 * ShowBroadCast calls at the broadcast's interval. Player broadcasts stop after the broadcast's
 * count of showings. System broadcasts stop once the span between their creation time and invalid
 * time has run out. On finishing, the component cancels its repeat, asks UICombineHornPanel to
 * drop it from its pool and destroys its GameObject.
 */
using UnityEngine;
//组合喇叭播报的广播，会播放当前顶部喇叭上玩家的喇叭播放次数，系统的则根据设定时间内播放
public class CombineBroadcastWithCD : MonoBehaviour {

    public Broadcast broadCast;
    public int playLeftTimes;  //玩家级的播放次数
    public float lastUpdateTime;
    public long playEndTimeCD;   //系统级的播放时间

    public void SetBroadcastWithCD(Broadcast bc)
    {
        broadCast = bc;
        playLeftTimes = bc.count;
        lastUpdateTime = Time.time;
        // The span is treated as milliseconds, since each system tick subtracts the elapsed
        // seconds times 1000.
        playEndTimeCD =(long)(bc.invalidtime - bc.createtime);
    }

    public void Play()
    {
        // An interval of 0 becomes 5000 ms, so the first ShowBroadCast runs at once and then
        // repeats every 5 s.
        if (broadCast.intervaltime == 0)
            broadCast.intervaltime = 5000;
        InvokeRepeating("ShowBroadCast", 0.0f, broadCast.intervaltime / 1000.0f);
    }


    public void ShowBroadCast()
    {
        // In battle a tick does nothing. For system notices lastUpdateTime is not advanced, so the
        // time spent in battle is still deducted on the next tick.
        if (Main.IsInBattle())
        {
            return;
        }

        if(broadCast != null)
        {
            switch (broadCast.type)
            {
                case BroadcastEx.playType.PlayerPlayType:
                    // With count 3, the notice is shown on three ticks and removed on the third,
                    // right after showing.
                    playLeftTimes--;
                    TDDebug.LogUI("player play Left Times:"+playLeftTimes);
                    UICombineHornPanel.AddTVNotice(broadCast);
                    if(playLeftTimes <= 0)
                    {
						TDDebug.LogUI ("移除~~~~~~player Broadcast");
                        playLeftTimes = 0;
                        CancelInvoke("ShowBroadCast");
                        UICombineHornPanel.RemoveNoticeFromPool(this);
                        Destroy(gameObject);
                        return;
                    }
                    break;
                case BroadcastEx.playType.SystemPlayType:
                    float currTime = Time.time;
                    if (playEndTimeCD > 0)
                    {
                        // Example, when Play follows SetBroadcastWithCD at once: with a span of
                        // 12000 and a 5 s interval, the ticks leave 12000, 7000 and 2000 and show
                        // each time. The fourth tick drops below zero and removes the notice
                        // without showing it.
                        playEndTimeCD -= (long)((currTime - lastUpdateTime) * 1000);
                        TDDebug.LogUI("system Broadcast end play cd = " + playEndTimeCD);
                        //停播喇叭的播放时间为0时表示还要播放一次  才符合玩家的理解
                        if(playEndTimeCD == 0)
                        {
                            playEndTimeCD = -1;
                        }
                    }
                    //一直在播系统喇叭 会导致一直消耗能量 所以要停播
                    if(playEndTimeCD < 0)
                    {
						TDDebug.LogUI ("移除~~~~~~system Broadcast");
                        playEndTimeCD = 0;
                        CancelInvoke("ShowBroadCast");
                        UICombineHornPanel.RemoveNoticeFromPool(this);
                        Destroy(gameObject);
                        return;
                    }
                    lastUpdateTime = currTime;
                    UICombineHornPanel.AddTVNotice(broadCast);
                    break;
            }
        }
    }
}
