/*
 * Shows the club boss warehouse as a grid of six items per line, with a used/capacity count.
 * Tapping an item opens the props panel for it. OpenThisPanel subscribes UpdateWarehouseInfo to
 * both the warehouse and the item-distribution data types before asking the server for the bag
 * list. CloseThisPanel removes both subscriptions. ClubBossWarehouseItemUI renders one grid cell
 * from a ClubWarehouseItemData.
 */
using UnityEngine;

public class ClubBossWarehousePage : MonoBehaviour {
    public UISuperGrid logGrid;
    public GameObject logPerfab;
    public UILabel lblLimitCount;

    public void OpenThisPanel() {
        gameObject.SetActive(true);
        logGrid.maxPerLine = 6;
        // The same handler serves both data types, so a distribution update redraws the whole
        // list.
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_WAREHOUSE, UpdateWarehouseInfo);
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_FENFAITEM, UpdateWarehouseInfo);//数据库更新消息列表兑换
        ClubbossCGMessage.CG_ClubBoss_Show_BagInfo_List();
    }
    public void CloseThisPanel() {
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_WAREHOUSE, UpdateWarehouseInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_FENFAITEM, UpdateWarehouseInfo);//数据库更新消息列表兑换
        gameObject.SetActive(false);
    }

    void UpdateWarehouseInfo(params object[] paras) {

        // An empty list hides the grid instead of clearing its items. The limit label updates in
        // either case.
        if(ClubBossDataCenter.instance.wareHouseList.Count>0){
            if (!logGrid.gameObject.activeSelf) {
                logGrid.gameObject.SetActive(true);
            }

            logGrid.SetInfoList<ClubBossDataCenter.ClubWarehouseItemData>(ClubBossDataCenter.instance.wareHouseList, logPerfab, true, false);
            logGrid.SetCallBackFunction(gameObject, "OnSendItem",true);
       
        }
        else{
            logGrid.gameObject.SetActive(false);
        }
        UpdateLimitCount();
    }
    void UpdateLimitCount() {

        // Example: 12 items with a bag capacity of 50 reads 12/50.
        lblLimitCount.text = ClubBossDataCenter.instance.wareHouseList.Count + "/" + StaticDataCenter.GetConstVO().bagCap;
    }
    void OnSendItem(ClubBossWarehouseItemUI item) {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubBossPropsPanel", item.bossItemData);//限制是为一个军团添加物品
    }
}
public class ClubBossWarehouseItemUI : UISuperGridItemCtrl {
    public UIIconCtrl iconCtrl;
    public ClubBossDataCenter.ClubWarehouseItemData bossItemData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The as cast yields null for data of another type, and the cell then shows nothing, as it
        // also does when the template is missing.
        this.bossItemData = data.mDataBase as ClubBossDataCenter.ClubWarehouseItemData;
        if (bossItemData != null)
        {
            ItemTemplateVO itemTemplate = bossItemData.template;
            if (itemTemplate != null)
            {
                iconCtrl.SetInfo(itemTemplate.itmeID,itemTemplate.type, bossItemData.bossItem.count);

                 
            }
            else {
                iconCtrl.SetNone();
            }
        }
        else {
            iconCtrl.SetNone();
        }
    }
}
