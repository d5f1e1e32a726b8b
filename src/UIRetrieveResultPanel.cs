/*
 * Preview and confirmation dialog for a split or rebirth. It turns the chosen items into
 * SmelterInfo entries, asks the server for a preview and fills a grid with the returned rewards.
 * On confirm it sends the real request, unless the player's diamonds fall short of the cost. The
 * panel closes itself once a split or rebirth result with a payload arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRetrieveResultPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject rewardPerfab;
    public UILabel title;
    string myName;
    ERetrieveType type;
    ERetrieveItemType itemType;
    List<ItemInfo> list;
    List<SmelterInfo> smelterList;
    int costNum;




    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_REBRON, ReceiveRebron, true);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SPLIT, ReceiveSplit, true);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron, true);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit, true);

        // Arguments arrive in the order DoSplitOrRebron sends them: title, retrieve type, item
        // type, item list and cost. The enum values come boxed, which is why they go through
        // Convert.ToInt32.
        myName = (string)obj[0];
        type = (ERetrieveType)System.Convert.ToInt32(obj[1]);
        itemType = (ERetrieveItemType)System.Convert.ToInt32(obj[2]);
        list = (List<ItemInfo>)obj[3];
        costNum = (int)obj[4];

        // Only key, item type and count are sent, so a fragment stack goes in at its slotted
        // count.
        smelterList = new List<SmelterInfo>();
        foreach (ItemInfo itemInfo in list)
        {
            SmelterInfo smelterInfo = new SmelterInfo();
            smelterInfo.key = itemInfo.key;
            smelterInfo.itemType = itemInfo.itemType;
            smelterInfo.count = itemInfo.count;
            smelterList.Add(smelterInfo);
        }
        
        title.text = myName;

        switch(type)
        {
            case ERetrieveType.Split:
                // The preview request depends on the type; the reply comes back through
                // RETRIEVE_SHOW_SPLIT or RETRIEVE_SHOW_REBRON.
                SmelterCGMessage.CG_Smelter_Show_Decompose((int)itemType, smelterList, true);
                break;
            case ERetrieveType.Rebron:
                  SmelterCGMessage.CG_Smelter_Show_Recover((int)itemType, smelterList, true);
                break;
        }

        // The grid stays empty until the preview reply fills it.
        RefreshData(null);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit);
    }

    void ReceiveRebron(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        CloseClick();
    }

    void ReceiveSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        CloseClick();
    }

    void ReceiveShowRebron(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }



        // Each reward in the reply is wrapped in a RetrieveShowInfo, the type that the grid items
        // cast their data to.
        GC_Smelter_Show_Recover_Msg gC_REQUEST_RESOLVE_RECOVER_RESULT = (GC_Smelter_Show_Recover_Msg)paras[0];
        List<RetrieveShowInfo> list = new List<RetrieveShowInfo>();
        foreach (RewardData rewardData in gC_REQUEST_RESOLVE_RECOVER_RESULT.rewardList)
        {
            RetrieveShowInfo retrieveShowInfo = new RetrieveShowInfo();
            retrieveShowInfo.rewardData = rewardData;
            list.Add(retrieveShowInfo);
        }

        RefreshData(list);
    }

    void ReceiveShowSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        GC_Smelter_Show_Decompose_Msg gC_RESOLVE_RESULT = (GC_Smelter_Show_Decompose_Msg)paras[0];
        List<RetrieveShowInfo> list = new List<RetrieveShowInfo>();
        foreach (RewardData rewardData in gC_RESOLVE_RESULT.rewardList)
        {
            RetrieveShowInfo retrieveShowInfo = new RetrieveShowInfo();
            retrieveShowInfo.rewardData = rewardData;
            list.Add(retrieveShowInfo);
        }


        RefreshData(list);
    }


    void RefreshData(List<RetrieveShowInfo> list)
    {
        grid.SetInfoList<RetrieveShowInfo>(list, rewardPerfab, false, true);
        grid.SetCallBackFunction(gameObject, "OnItemClick", true);
    }

    void OnItemClick(UIRetrieveResultItem item)
    {

    }

    public void OnConfirmClick()
    {
        // A cost of -1, the default when no cost is given as in hero split, never blocks here
        // while diamonds are non-negative. When diamonds are short, the dialog closes and the
        // diamond source panel opens instead.
        if (RoleDataCenter.roleInfoData.roleResBean.diamond < costNum)
        {
            CloseClick();
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        switch (type)
        {
            case ERetrieveType.Split:

                SmelterCGMessage.CG_Smelter_Decompose((int)itemType, smelterList, true);
                break;
            case ERetrieveType.Rebron:

                SmelterCGMessage.CG_Smelter_Recover((int)itemType, smelterList, true);
                break;
        }
    }

} //UIRetrieveResultPanel
