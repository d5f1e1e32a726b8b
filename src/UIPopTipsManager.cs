/*
 * Shows short pop-up notices. PopText either queues a floating tip or shows a fixed tip at once.
 * Update starts one queued tip and then closes a static gate, which stays closed until CheckNext
 * is called, so floating tips appear one after another. StarFly reuses the first pooled
 * FlyTipsCtrl when it is no longer active, and otherwise instantiates a new one from the prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPopTipsManager: MonoBehaviour
{
    public const float FLOW_START_Y = -200f; //原始位置
    
    public PopTipsCtrl popTipsCtrl;
	public GameObject flyTipsPrefab;

	public static UIPopTipsManager instance;

    //漂浮数据队列，防止漂浮提示叠加
    private static LinkedList<FlyTipsCtrl> flowList = new LinkedList<FlyTipsCtrl>();
    private static Queue<FlowTextData> dataList = new Queue<FlowTextData>();
	
	//是否可以开始漂浮
    static bool bCanFly = true;

	private void Awake()
	{
		instance = this;
	}
    
    void OnDisable()
    {
        flowList.Clear();
        dataList.Clear();
    }

    void OnDestroy()
    {
        instance = null;
    }
    
    void Update()
    {
        // Closing the gate right after the first start means this loop runs at most once per
        // frame.
        while(bCanFly && dataList.Count > 0)
        {
            StarFly(dataList.Dequeue());
            bCanFly = false;
        }
    }
    
    //开始漂浮
    void StarFly(FlowTextData data)
    {
        string strFlowText = data.text;
        string strColor = data.color;
        
        FlyTipsCtrl flyTips = null;
        
        // Only the head of the list is checked. If it is still active a new tip is made, so the
        // list grows while tips overlap.
        if( flowList.Count > 0)
        {
            flyTips = flowList.First.Value;
            if (flyTips.isActived)
            {
                flyTips = null;
            }
            else
            {
                flowList.RemoveFirst();
            }
        }
        if (flyTips == null)
        {
            GameObject flowObj = GameObject.Instantiate(flyTipsPrefab) as GameObject;

            flowObj.transform.parent = this.transform;
            flowObj.transform.localScale = Vector3.one;
            flyTips = flowObj.GetComponent<FlyTipsCtrl>();
        }
        
        //飘浮开始的位置
        if(flyTips != null)
        {
            // Reused or new, the tip goes to the tail, so the oldest tip stays at the head to be
            // checked next.
            flowList.AddLast(flyTips);
            flyTips.Init(strFlowText, strColor, new Vector3(0, FLOW_START_Y, 0));
        }
    }
    
    public static void CheckNext()
    {
        bCanFly = true;
    }
    
    public static void OneEnd()
    {
        
    }
    
	/// <summary>
	/// 提示的弹
	/// </summary>
	/// <param name="notice"></param>
	public static void PopText(string notice, bool bfly = true,string color = "ffffff")
	{
        FlowTextData data = new FlowTextData(notice, color);
        if (bfly)
        {
            dataList.Enqueue(data);
        }
        else
        {
            // Uses instance directly, so this path needs a live manager.
            instance.popTipsCtrl.Init(notice, color, new Vector3(0, FLOW_START_Y, 0));
        }
	}
}
