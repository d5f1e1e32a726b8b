/*
 * Fills one chat list cell from a WorldOut entry: sender image, name, VIP level, a marker for the
 * player's own messages, a club tag, and either the message text or a red-packet object. It places
 * the VIP and club tag from the name label's width. It also sets cellHeight and the collider so
 * the grid can size the row. OnRedPacketClicked stores the entry as the current red packet and
 * sends its giftKey.
 */
using UnityEngine;

public class UIUseHornListItem : UISuperGridItemCtrl
{
    public UIImageCtrl headImage;
    public UILabel nameLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel contentLabel;
    public UISprite bgSprite;
    public GameObject selfFlag;
    public UILabel clubFalgLabel;
    public GameObject objRedPacket;


    private WorldOut worldOut;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        worldOut = data.mDataBase as WorldOut;
        if (worldOut == null)
        {
            return;
        }

        headImage.SetImage(worldOut.image);
        nameLabel.text = worldOut.name;
        vipCtrl.SetVIP(worldOut.vip);

        selfFlag.SetActive(worldOut.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
		clubFalgLabel.gameObject.SetActive(worldOut.msgtype == 1);
        clubFalgLabel.text = "【" + StormLocalization.Get("Id_Title_Community") + "】";
		
		Vector3 pos = nameLabel.transform.localPosition;
		// The VIP control sits 40 units past the end of the name, and the club tag another 40
		// units past the VIP control.
		pos.x += nameLabel.width + 40;
		vipCtrl.transform.localPosition = pos;

		pos = vipCtrl.transform.localPosition;
		pos.x += 40;
		clubFalgLabel.transform.localPosition = pos;
		
		if (worldOut.giftKey == 0)
		{
			contentLabel.gameObject.SetActive(true);
			objRedPacket.gameObject.SetActive(false);
			contentLabel.text = worldOut.content;
			// Text rows are the label height plus 60, and red-packet rows are a fixed 140. Both
			// are floored at 95, so a label 20 high gives 80, which is raised to 95.
			cellHeight = contentLabel.height + 60;
		}
		else
		{
			contentLabel.gameObject.SetActive(false);
			objRedPacket.gameObject.SetActive(true);
			cellHeight = 140;
		}
		cellHeight = cellHeight < 95 ? 95 : cellHeight;
		
		var boxCollider = GetComponent<BoxCollider>();
		// The collider is centred half a row below the pivot, so it covers a row that extends
		// downward from the top.
		boxCollider.center = new Vector3(0, -cellHeight*0.5f, 0);
    }


	public void OnRedPacketClicked()
	{
        SystemDataCenter.curPickingRedInfo = worldOut;
		ChargefeeCGMessage.CG_Show_ChargeFee (SystemDataCenter.curPickingRedInfo.giftKey, true);
	}
}
