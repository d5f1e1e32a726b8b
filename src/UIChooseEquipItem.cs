/*
 * Binds one selectable equipment or ornament entry in a pick grid. ItemInfo carries the row's
 * data. SetInfo reads it from the grid cell, looks up the live level and refine values from the
 * bag or ornament store by key, and fills the icon, labels and toggle. OnCheck writes the toggle
 * back into ItemInfo.isCheck so a later SetInfo on the same data restores the selection, then
 * notifies the grid's handler object.
 */
using UnityEngine;


public class ItemInfo : System.IComparable
{
    public long key;
    public int itemType;
    public int itemId;
    public int count;
    public int itemLv;
    public long sortValue;
    public bool isCheck = false;

    public enum HeroType
    {
        None = 0,
        Formation,
        UnSplit,
    }

    public enum EquipType
    {
        None = 0,
        Equip,
        Ornament
    }

    public int maxCount;
    public int grade;
    public bool isGoldPurpleHero = false;

    public HeroType heroType = HeroType.None;
    public EquipType equipType = EquipType.None;

    public long heroKey = 0;

    /// <summary>
    /// Orders by sortValue ascending, so 5 sorts before 9. A null other returns 1, which puts null
    /// entries first. An argument that is not an ItemInfo fails the cast.
    /// </summary>
    public int CompareTo(object other)
    {
        ItemInfo otherItem = (ItemInfo)other;
        if (otherItem == null)
        {
            return 1;
        }
        return sortValue.CompareTo(otherItem.sortValue);
    }
}

public class UIChooseEquipItem : UISuperGridItemCtrl
{
    public ItemInfo itemInfo;
    public UIIconCtrl iconCtrl;
    public UILabel labelLevel;
    public UILabel labelName;
    public GameObject equipFlag;
    public UIToggle toggle;
    public UILabel enhanceLv;
    public UILabel refineLv;
    public EquipDataInfo equipDataInfo;
    public override void SetInfo(UISuperGridItemInfo _data)
    {
        itemInfo = _data.mDataBase as ItemInfo;
        // Cleared first so the previous item's equipment never carries over; it is reassigned only
        // for EMIT_EQUIP. The labels are written only in the two type branches below.
        equipDataInfo = null;
        if (itemInfo != null)
        {
            if (itemInfo.itemType == (int)EmItemType.EMIT_EQUIP)
            {
                equipDataInfo = BagDataCenter.GetEquipByKey(itemInfo.key);

                // The level label and the enhance label both show the same bag level.
                labelLevel.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
                refineLv.text = BagDataCenter.GetEquipRefineLev(itemInfo.key).ToString();
                enhanceLv.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
            }
            else if (itemInfo.itemType == (int)EmItemType.EMIT_Islands)
            {
                OrnamentDataInfo ornement = OrnamentDataCenter.GetShiPingByKey(itemInfo.key);

                labelLevel.text = string.Format("Lv.{0}", ornement.OrnamentBagInfo.lv);
                refineLv.text = ornement.OrnamentBagInfo.refinelv.ToString();
                enhanceLv.text = string.Format("Lv.{0}", ornement.OrnamentBagInfo.lv);
            }
            
            iconCtrl.SetInfoWithJudge(itemInfo.itemType, itemInfo.itemId);
            toggle.value = itemInfo.isCheck;

            CommonItemInfoBundle mbundle = MaterialOriginPanel.GetCommonItemInfo(itemInfo.itemType, itemInfo.itemId, true);
            // A colour prefix chosen from the grade, then the localized name, then "[-]", which
            // closes the NGUI colour run.
            labelName.text = MUtils.GetHeroQualityColor(mbundle.grade) + StormLocalization.Get(mbundle.nameID)+"[-]";

            // The marker shows for Equip or Ornament and is hidden for None.
            equipFlag.gameObject.SetActive(itemInfo.equipType != ItemInfo.EquipType.None);
        }
    }

    public void OnCheck()
    {
        itemInfo.isCheck = toggle.value;
        // DontRequireReceiver means no error is raised when handleObject has no OnItemCheckClick
        // method.
        handleObject.SendMessage("OnItemCheckClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
