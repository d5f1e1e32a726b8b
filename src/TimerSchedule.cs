/*
 * Runs keyed one-shot callbacks after a delay, checked each frame in Update. AddSchedule and
 * RemoveSchedule never touch the live list; they queue into addTimeDataList and deleteKeyList. The
 * next Update applies the deletions, then the additions, then sorts by due time, and fires every
 * timer whose delay has passed. Each key appears at most once per list because every insertion
 * goes through ListAddItem, which replaces any entry with the same key.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerSchedule : MonoBehaviour {
	/// <summary>
	/// Set in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	private static TimerSchedule instance = null;

	//key 定时器的对象 time每次持续的时间
	private List<TimerData> timerDataDic = new List<TimerData>();

	private List<string> deleteKeyList = new List<string>();
	private List<TimerData> addTimeDataList = new List<TimerData>();

	private long curTime;
    
	public static TimerSchedule GetInstance() {
		return instance;
	}
	void Start() {
		instance = this;
	}

	void Update() {
		// Deletions run before additions. A callback that re-adds its own key when it fires
		// therefore keeps the new entry, because the old one is removed first.
		if(deleteKeyList.Count > 0) {
			for(int i = 0; i < deleteKeyList.Count; i++) {
				this.ListRemoveItem(timerDataDic, deleteKeyList[i]);
			}

			deleteKeyList.Clear();
		}
		if(addTimeDataList.Count > 0) {
			for(int i = 0; i < addTimeDataList.Count; i++) {
				this.ListAddItem(timerDataDic, addTimeDataList[i]);
			}
			addTimeDataList.Clear();

			// Ordered by beginTime + time. Due times never change, so removals keep the order, and
			// a sort is only needed after adds.
			timerDataDic.Sort();
		}

		if(timerDataDic.Count <= 0) {
			return;
		}
		curTime = MUtils.GetUtcDateTimeJAVALong();
		// Stops at the first timer not yet due, which relies on the ascending sort. For example,
		// begin 1000 and time 500 is due once curTime reaches 1500. A fired key is only queued
		// here, so callbacks change the queues and not the list being enumerated.
		foreach(TimerData timerData in timerDataDic) {
			if( curTime - (timerData.beginTime) >= timerData.time ) {
				deleteKeyList.Add( timerData.key );
				this.ExecuteTimer(timerData);
			}else {
				break;
			}
		}
	}

	private void ExecuteTimer(TimerData timerData) {
		timerData.timerDelegate();
	}

	public delegate void TimerDelegate();

	public void AddSchedule(string key, TimerDelegate timerDelegate, long time) {
		TimerData tempTimerData = new TimerData(key, timerDelegate, time, MUtils.GetUtcDateTimeJAVALong());
		this.ListAddItem(addTimeDataList, tempTimerData);
	}

	public void RemoveSchedule(string key) {
		this.ListRemoveItem(addTimeDataList, key);
		deleteKeyList.Add( key );
	}

	private class TimerData : System.IComparable {
		public TimerDelegate timerDelegate;
		public long time; //单位：ms
		public long beginTime;
		public string key;

		public TimerData(string key, TimerDelegate timerDelegate, long time, long beginTime) {
			this.key = key;
			this.timerDelegate = timerDelegate;
			this.time = time;
			this.beginTime = beginTime;
		}

		public int CompareTo(object obj) {
			TimerData timerData = obj as TimerData;
			if(timerData == null) return 1;

			return (beginTime + time).CompareTo(timerData.beginTime + timerData.time);
		}
	}

	private int ListContainsItem(List<TimerData> list, TimerData timerData) {
		int ret = -1;
		for(int i = 0; i < list.Count; i++) {
			if(string.Equals(list[i].key, timerData.key)) {
				ret = i;
				break;
			}
		}

		return ret;
	}

	private int ListContainsItem(List<TimerData> list, string key) {
		int ret = -1;
		for(int i = 0; i < list.Count; i++) {
			if(string.Equals(list[i].key, key)) {
				ret = i;
				break;
			}
		}

		return ret;
	}

	private void ListAddItem(List<TimerData> list, TimerData timerData) {
		int index = ListContainsItem(list, timerData);
		if(index >= 0) {
			list.RemoveAt(index);
			list.Add(timerData);
		}else {
			list.Add(timerData);
		}
	}

	private void ListRemoveItem(List<TimerData> list, string key) {
		int index = ListContainsItem(list, key);

		if(index >= 0) {
			list.RemoveAt(index);
		}
	}
}
