/*
 * Runs keyed timers against server time, calling each entry's delegate on every update with the
 * milliseconds left, or with zero once it is due. UpdateServerTimer has to be called repeatedly
 * from outside; it first applies queued removals, then reads server time from SystemDataCenter and
 * walks the list. Adding a key replaces any entry with that key, and removals wait until the next
 * update.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ServerTimer{
       
    public delegate void timeDelegate(double time = 0);

    private class timeData {
        public string key;
        public timeDelegate timedele;
        public DateTime executeDateTime;
        public double delaySeconds;
        /// <summary>
        /// True makes the entry fire once; false makes it repeat every delaySeconds.
        /// </summary>
        public bool isRemove;
        public timeData(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime, double tempDelaySeconds,bool tempIsRemove) {
            key = tempKey;
            timedele = tempTimeDele;
            executeDateTime = tempExecuteDateTime;
            delaySeconds = tempDelaySeconds;
            isRemove = tempIsRemove;
        }
    }
   
    private static DateTime serverDateTime;
    private static List<timeData> timeDataList = new List<timeData>();
    private static List<string> deleteKeyList = new List<string>();
    public static void UpdateServerTimer() {
        // Removals queued in the previous pass are applied first, so a one-shot entry that fired
        // last update is gone before this loop and does not fire twice.
        if (deleteKeyList.Count > 0) {
            for (int i = 0; i < deleteKeyList.Count; i++) {
                ListRemoveItem(timeDataList, deleteKeyList[i]);
            }
            deleteKeyList.Clear();
        }

        if (timeDataList.Count <= 0)
            return;
        serverDateTime = SystemDataCenter.GetServerDateTime();
        for (int k=0; k<timeDataList.Count; k++) {
            // The comparison is strict, so an entry whose time equals server time gets a countdown
            // call with 0 ms and fires on a later update.
            if (timeDataList[k].executeDateTime < serverDateTime) {
                timeDataList[k].timedele(0);
                if (timeDataList[k].isRemove) {
                    deleteKeyList.Add(timeDataList[k].key);
                } else {
                    // The next time is counted from the current server time, not from the old due
                    // time: with a 5 s delay, due 10:00:00 but seen at 10:00:03, it next fires
                    // after 10:00:08.
                    timeDataList[k].executeDateTime = serverDateTime.AddSeconds(timeDataList[k].delaySeconds);
                }
            } else {
                // An entry due in 2.5 s passes 2500.
                timeDataList[k].timedele((timeDataList[k].executeDateTime - serverDateTime).TotalMilliseconds);
            }
        }
    }

    public static void OnApplicationPause() {
        serverDateTime = SystemDataCenter.GetServerDateTime();
    }
   
    public static void AddExecuteTimeList(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime,double tempDelaySeconds=0,bool tempIsRemove=true) {
        timeData tempTimeData = new timeData(tempKey, tempTimeDele, tempExecuteDateTime, tempDelaySeconds,tempIsRemove);
        // This keeps a re-added key alive when its earlier removal is still queued.
        deleteKeyList.RemoveAll(k => string.Equals(k, tempKey));
        ListAddItem(timeDataList, tempTimeData);
    }
    public static void RemoveExecuteTimeKey(string key) {
        deleteKeyList.Add(key);
    }

    private static int ListContainsItem(List<timeData> list, timeData timerData) {
        int index = -1;
        for (int i = 0; i < list.Count; i++) {
            if (string.Equals(list[i].key, timerData.key)) {
                index = i;
                break;
            }
        }
        return index;
    }

    private static int ListContainsItem(List<timeData> list, string key) {
        int index = -1;
        for (int i = 0; i < list.Count; i++) {
            if (string.Equals(list[i].key, key)) {
                index = i;
                break;
            }
        }
        return index;
    }

    private static void ListAddItem(List<timeData> list, timeData timerData) {
        int index = ListContainsItem(list, timerData);
        if (index >= 0) {
            // A replaced entry moves to the end of the list.
            list.RemoveAt(index);
            list.Add(timerData);
        } else {
            list.Add(timerData);
        }
    }

    private static void ListRemoveItem(List<timeData> list, string key) {
        int index = ListContainsItem(list, key);
        if (index >= 0) {
            list.RemoveAt(index);
        }
    }
        
}
