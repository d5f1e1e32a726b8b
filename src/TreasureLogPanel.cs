/*
 * Shows recent treasure broadcast entries in a rolling list, and hides the panel and stops the
 * roll when there is nothing to show.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 探宝log信息的类型
/// </summary>
public class TreasureLogPanel : MonoBehaviour {

    public UICirculationRollingList treasureLogItemList;// 滚动列表

    private List<LotteryBroadCastInfo> treasureLogDataList = new List<LotteryBroadCastInfo>(10); // 探宝log信息数据

    public void ShowTreasureLogList(List<LotteryBroadCastInfo> treasurelog) {
        // Empty or null input hides the panel and stops scrolling.
        if (treasurelog == null || treasurelog.Count == 0) {
            gameObject.SetActive(false);
            treasureLogItemList.Stop();
            return;
        }
        if (treasurelog == null) {
            treasurelog = new List<LotteryBroadCastInfo>();
        }

        // The caller's list instance is stored here rather than copied.
        treasureLogDataList = treasurelog;
        treasureLogItemList.SetList(treasureLogDataList.Count, treasureLogDataList);

        gameObject.SetActive(true);
    }
}
