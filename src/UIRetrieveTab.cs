/*
 * Base class for the retrieve tabs. It holds the slot list and, on open, empties every slot and
 * sets this tab as the click handler. It offers shared helpers for collecting slotted items,
 * finding empty slots, packing sort keys and opening the result panel.
 */
using UnityEngine;
using  System.Collections.Generic;

public class UIRetrieveTab : MonoBehaviour
{
    public UIRetrievePanel retrievePanel;
    public List<UIRetrieveItem> useList; //分解或置换物品使用的列表

    public virtual void OnOpen(params object[] obj)
    {
        gameObject.SetActive(true);
        foreach(UIRetrieveItem item in useList)
        {
            item.SetBaseData(null, gameObject);
        }
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }

    public virtual void OnAddBtnClick() //添加一键按钮
    {

    }

    public virtual void OnDoBtnClick()//添加按分解或置换按钮
    {
       
    }

    public virtual void OnItemAddBtnClick(UIRetrieveItem itemDetail) //添加物品
    {
        
    }

    public virtual void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        
    }

    public virtual void ChooseCallback(List<ItemInfo> itemList)
    {

    }

    /// <summary>
    /// Shifts value left by weight bits; a weight outside 0 to 62 logs an error and gives 0. For
    /// example, value 3 at weight 22 gives 12582912.
    /// </summary>
    protected long GetSortValue(int value,int weight)
    {
        if (weight >= 63 || weight < 0)
        {
            Debug.LogError("权重应该大于等于0 小于 62  weight : " + weight);
            return 0;
        }

        long result = (long)value;
        result <<= weight;
        return result;
    }

    protected List<ItemInfo> GetAddedItems()
    {
        List<ItemInfo> list = new List<ItemInfo>();
        foreach ( UIRetrieveItem item in useList)
        {
            if(item.itemInfo != null)
            {
                list.Add(item.itemInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// tempCostNum defaults to -1 when a tab passes no cost; the arguments follow the order in
    /// which UIRetrieveResultPanel reads them.
    /// </summary>
    protected void DoSplitOrRebron(string title,ERetrieveType type,ERetrieveItemType itemtype,List<ItemInfo> list,int tempCostNum = -1 )
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIRetrieveResultPanel", title, type , itemtype, list, tempCostNum);
    }

    protected List<ItemInfo> GetUseItemInfoList()
    {
        List<ItemInfo> resultList = new List<ItemInfo>();
        for (int i = 0; i < useList.Count; i++)
        {
            if (useList[i].itemInfo != null)
            {
                resultList.Add(useList[i].itemInfo);
            }
        }

        return resultList;
    }

    /// <summary>
    /// Empty slots are listed from beginIndex to the end, then from the start up to beginIndex.
    /// With six slots, beginIndex 3 and empty slots 1, 4 and 5, the order is 4, 5, 1.
    /// </summary>
    protected List<UIRetrieveItem> GetEmptyUseList(int beginIndex)
    {
        List<UIRetrieveItem> list = new List<UIRetrieveItem>();
        for (int i = beginIndex;i < useList.Count; i++)
        {
            if(useList[i].itemInfo == null)
            {
                list.Add(useList[i]);
            }
        }

        for (int i = 0; i < beginIndex; i++)
        {
            if (useList[i].itemInfo == null)
            {
                list.Add(useList[i]);
            }
        }
        return list;
    } 
} //UIRetrieveTab
