/*
 * Pop-up for one protection item that shows its owned count, shop price and description, and lets
 * the player use one or buy one. OpenAndSetData stores the item template, looks up its shop entry
 * and registers ShowItemInfo for bag updates; ClosePanel removes that callback and scales the
 * pop-up out. A successful use is confirmed with a tip on the next bag refresh.
 */
using UnityEngine;

public class UIOrnamentBuyMianZhanPanel : MonoBehaviour {

	public UIIconCtrl iconCtrl;
	public UILabel lblOwnNumber;
	public UILabel lblPrice;
	public UILabel lblDes;
	public UIImageCtrl ownItemIcon;

	public UILabel buyCostNum;
	public Transform animTrans;

	private ItemDataInfo itemInfo =null;
	private ItemTemplateVO itemVO = null;
	private ShopData shopData=null;

	/// <summary>
	/// Set when a use request is sent, so the next bag refresh shows the success tip once and
	/// clears it.
	/// </summary>
	private bool isUseMZ;

	public void OpenAndSetData(ItemTemplateVO info){
		gameObject.SetActive(true);
		itemVO = info;

		// The shop entry is fetched before the bag data is requested, because ShowItemInfo reads
		// its description.
		shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemVO.itmeID);

		DynamicDataCenter.RequestData (EmDataType.ITEM_IN_SLOT, ShowItemInfo, true);
		ShowBuyInfo ();
	}

	public void ClosePanel(){
		UIAnimCenter.StartAnim (GetInstanceID (), animTrans, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f,CloseObj);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, ShowItemInfo);
	}

	public void CloseObj(){
		gameObject.SetActive (false);
		animTrans.localScale = Vector3.one;
	}

	#region 显示购买部分
	private void ShowBuyInfo(){
		if(itemVO == null)
			return;

		int price=-1;
		if(shopData != null){
			// The price is for a quantity of one; an item missing from the shop shows -1.
			price = shopData.GetPrice(1);
		}

		lblPrice.text = price.ToString ();
	}
	#endregion

	#region 显示物品数据

	public void ShowItemInfo(params object[] obj){

		if (itemVO != null) {

			itemInfo = BagDataCenter.GetItemByID(itemVO.itmeID);
			int _num = BagDataCenter.GetItemNumByID(itemVO.itmeID);
			if(itemInfo != null){
				iconCtrl.SetItemWithOutName(itemInfo);
				// NGUI colour tags show the count in white when owned and in red at zero.
				lblOwnNumber.text = (_num>0?"[ffffff]":"[ff1f00]")+_num+"[-]";
				// The description is empty when the item is not found in the shop.
				lblDes.text = shopData != null ? StormLocalization.Get( shopData.tmpl.buyDescribe) : "";
			}else{
				// An item not in the bag is drawn from its template and shown with a red zero
				// count.
				iconCtrl.SetInfoWithJudge(null, 0, itemVO.piture, itemVO.trait,0);
				lblOwnNumber.text = "[ff1f00]0[-]";
				lblDes.text = shopData != null ? StormLocalization.Get( shopData.tmpl.buyDescribe) : "";
			}
			
			//成功以后会弹提示
			if (isUseMZ) {
				isUseMZ = false;
				UIPopTipsManager.PopText(StormLocalization.Get("Use_Item_Success"), true);
			}

			// The owned-item image copies whatever image the main icon ended up with.
			ownItemIcon.SetImage(iconCtrl.iconImg.myImageId);
		}
	}

	#endregion


	public void OnBtnUseClicked(){

		if(itemInfo != null){
			// With items in the bag one is used; otherwise the material-source panel opens so the
			// player can find more.
			if(itemInfo.itemBagInfo != null && itemInfo.itemBagInfo.count>0){
				isUseMZ = true;
				BagInfoCGMessage.CG_UseItem_BagInfo(itemInfo.itemBagInfo.key, 1, true);
			}else{
				UIPanelManagerLocal.instance.OpenPanel ("City/MaterialOriginPanel", itemInfo.itemTemplateVO.itmeID, 8);
			}
		}else if(itemVO!=null){
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemVO.itmeID, 8);
		}
	}

	public void OnBtnBuyClicked(){
		if (itemVO != null && shopData != null) {
			// Buying needs both a template and a shop entry; with either missing the button does
			// nothing.
			shopData.Buy(1);
		}
	}

}
