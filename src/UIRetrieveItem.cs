/*
 * One slot of a retrieve tab. SetBaseData either shows an item's icon with its level, refine or
 * count labels and marks the item as picked through isCheck, or resets the slot to its add button
 * and unmarks the item it held. The tab given as handler receives the slot's add and delete clicks
 * through SendMessage.
 */
using UnityEngine;

public class UIRetrieveItem : MonoBehaviour
{
    public UIIconCtrl iconCtrl;
    public GameObject add;
    public GameObject delete;
    public UILabel num;
    public UILabel enhanceLv;
    public UILabel refineLv;
    public ItemInfo itemInfo;


    /// <summary>
    /// The last handler passed to SetBaseData; the one-argument overload reuses it.
    /// </summary>
    GameObject handler;

    public void SetBaseData(ItemInfo item, GameObject handler)
    {
        this.handler = handler;
       
        if (item != null)
        {
            itemInfo = item;
            add.SetActive(false);
            delete.SetActive(true);

            // isCheck stays true while the item sits in a slot and is cleared when the slot is
            // emptied or its delete button is pressed.
            item.isCheck = true;
            iconCtrl.gameObject.SetActive(true);
            iconCtrl.SetInfoWithJudge(itemInfo.itemType, itemInfo.itemId);

            // Level labels are filled only for equipment and ornaments, whose levels are fetched
            // from the bag by key.
            if (refineLv != null && enhanceLv != null)
            {
                refineLv.gameObject.SetActive(itemInfo.itemType == (int)EItemType.Equip || itemInfo.itemType == (int)EItemType.Ornament);
                enhanceLv.gameObject.SetActive(itemInfo.itemType == (int)EItemType.Equip || (itemInfo.itemType == (int)EItemType.Ornament));
                if (itemInfo.itemType == (int)EItemType.Equip)
                {
                    EquipDataInfo equipinfo = BagDataCenter.GetEquipByKey(itemInfo.key);
                    enhanceLv.text = string.Format("Lv.{0}", equipinfo.equipBagInfo.lv);
                    refineLv.text = BagDataCenter.GetEquipRefineLev(itemInfo.key).ToString();
                }
                else if (itemInfo.itemType == (int)EItemType.Ornament)
                {
                    OrnamentDataInfo ornamentDataInfo = OrnamentDataCenter.GetShiPingByKey(itemInfo.key);
                    refineLv.text = ornamentDataInfo.OrnamentBagInfo.refinelv.ToString();
                    enhanceLv.text = string.Format("Lv.{0}", ornamentDataInfo.OrnamentBagInfo.lv);
                }
            }

            if (null != num)
            {
                // Only fragments show the count label.
                if (itemInfo.itemType == (int)EItemType.HeroIcon_Debris)
                {
                    num.gameObject.SetActive(true);
                    num.text = item.count.ToString();
                }
                else
                {
                    num.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // The previous item is unmarked before the reference is dropped.
            if (itemInfo != null)
            {
                itemInfo.isCheck = false;
            }
            itemInfo = null;
            add.SetActive(true);
            delete.SetActive(false);
            iconCtrl.SetNone();
            iconCtrl.gameObject.SetActive(false);
            if (null != num)
            {
                num.gameObject.SetActive(false);
            }
        }
    }

    public void SetBaseData(ItemInfo item)
    {
        SetBaseData(item, handler);
    }

    public void OnAddBtnClick()
    {
        if (null != handler)
        {
            // SendMessage calls OnItemAddBtnClick on the components of the handler GameObject,
            // which is the tab that set this slot.
            handler.SendMessage("OnItemAddBtnClick", this);
        }
    }

    public void OnDeleteBtnClick()
    {
        if (null != handler)
        {

            itemInfo.isCheck = false; //标记反选 
            handler.SendMessage("OnItemDeleteBtnClick", this);
        }
    }
}
