/*
 * A shop tab for the shake-dice shop. It lists the items the player's VIP level allows, rebuilding
 * the grid when the tab opens and again whenever a buy reply for this mall type arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShakeDiceShopTab : UIShopTab
{
	public UISuperGrid shopItemGrid;
	public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
		DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        RefreshShop();
    }

	public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

	public void ShopBuyUpdata(params object[] paras)
	{
		if(paras.Length<=0) return;
		// A direct cast, so a payload of another class throws.
		GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
		// Buy replies for other mall types are ignored.
		if(msg.mallInfo.mallType==((int)MallType.MALL_TYPE_SHAKE_SHOP))
			RefreshShop();
	}

    private void RefreshShop() 
    {
        List<ShopData> list = new List<ShopData>();
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv; 
        foreach (ShopData shop in ShopDataCenter.shakeDiceShopList)
        {
            // Items that need a higher VIP level than the player has are skipped.
            if (shop.tmpl.vip > vipLv) { continue; }
			//vip可购买次数为0时，不显示这个商品
            if (shop.tmpl.shopModel == 2 && shop.num == 0)
            {
                continue;
            }
            list.Add(shop);
        }
        // The order comes from ShopData's default comparison.
        list.Sort();
        RefreshGrid(list);
    }
	
	public void RefreshGrid(List<ShopData> list)
	{

		// The grid is cleared first, so an empty or null list leaves it empty.
		shopItemGrid.ClearObjList();
		if(list==null||list.Count==0) return;
		
		shopItemGrid.SetInfoList<ShopData>(list,shopItemPerfab,false,false);
		// Item clicks are routed to OnShopItemClick on this GameObject by name.
		shopItemGrid.SetCallBackFunction(this.gameObject,"OnShopItemClick",true);
	}
}
