/*
 * One card on the send tab. SetBaseData stores the item type, the open level and an optional item
 * id (default -1), then refreshes the icon, name, open-level text and lock tip. Clicking opens the
 * chooser panel with the item type, but only once the club's level meets openLevel.
 */
using UnityEngine;

public class ClubRedPacketSendCtrl : MonoBehaviour
{
    public UIImageCtrl imgRPTypeIcon;
    public UILabel lblRPName;
    public UILabel lblRPOpenLevel;

    public GameObject objRPOpenTips;

    private int itemType;
    private int itemID;
    private int openLevel;

    public void SetBaseData(int type, int openLev, int id = -1)
    {
        itemType = type;
        openLevel = openLev;
        itemID = id;
        SetUIData();
    }

    private void SetUIData()
    {
        CommonItemInfoBundle commonItem = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID);
        imgRPTypeIcon.SetImage(commonItem.iconID);
        lblRPName.text = string.Format("{0}{1}", commonItem.myName, StormLocalization.Get("Club_RedPackage"));
        lblRPOpenLevel.text = string.Format(StormLocalization.Get("Club_OpenLevel{0}"), openLevel);
        objRPOpenTips.SetActive(!IsRedPacketSendOpened());
    }

    public bool IsRedPacketSendOpened()
    {
        // Club level 4 against openLevel 4 counts as opened.
        return ClubDataCenter.clubInfo.lv >= openLevel;
    }

    public void OnSendRedPackageClicked()
    {
        if (IsRedPacketSendOpened())
        {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubRedPacketSendChoosePanel", itemType);
        }
    }
}
