/*
 * Shows one star gift bag as a grid item and sends the claim request for its item id.
 */
using UnityEngine;

/// <summary>
/// 星级礼包的一项：礼包物品，可领取时的领取按钮，已领取的标记
/// </summary>
public class UIRedPacketStarItem : UISuperGridItemCtrl
{
	public UIIconCtrl icon;
	public UIButton3 getBtn;
	public GameObject notYetObj;
	public GameObject gainedObj;

	private StarGiftBagBean bagData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		// The grid must hold StarGiftBagBean data, as the star panel fills it.
		bagData = (StarGiftBagBean)data.mDataBase;
		icon.SetInfo(bagData.itemId, (int)EItemType.NormalItem);
		// States 0, 1 and 2 each show exactly one marker; any other value shows none.
		notYetObj.SetActive(bagData.state == 0);
		getBtn.gameObject.SetActive(bagData.state == 1);
		gainedObj.SetActive(bagData.state == 2);
	}

	public void OnGetClick()
	{
		ActivityCGMessage.CG_GET_STARGIFTBAG(bagData.itemId, true);
	}
}
