/*
 * Main-screen task tracker exposed through a static instance set in Awake, where the last copy to
 * awake wins. It only rebuilds its grid from the tasks it is given.
 */
using UnityEngine;
using System.Collections.Generic;

//主界面任务追踪界面
public class UITaskTracePanel : MonoBehaviour
{
	public UISuperGrid itemList;
    public GameObject listItemPrefab;

    public static UITaskTracePanel instance;
    void Awake()
    {
        instance = this;

    }

    public void UpdataTaskTraceList(List<UITaskInfoData> infoDatas)
    {
        itemList.SetInfoList<UITaskInfoData>(infoDatas, listItemPrefab, false, false);
    }
}
