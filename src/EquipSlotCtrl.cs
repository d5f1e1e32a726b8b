using UnityEngine;

/// <summary>
/// Equipment slot of a hero (positions 1 to 4 equipment, 5 and 6 ornaments): the icon of what the
/// hero wears there, or the empty mark. A click tells handleObj OnEquipSlotClicked(this slot).
/// </summary>
public class EquipSlotCtrl : MonoBehaviour
{
    public int slotPosition;
    public UIIconCtrl iconCtrl;
    public GameObject emptyMark;
    public GameObject handleObj;
    [HideInInspector]
    public EquipDataInfo equipmentData;
    [HideInInspector]
    public OrnamentDataInfo ornamentData;

    // data is the EquipDataInfo or OrnamentDataInfo of the bag, or null for an empty slot.
    public void SetEquipWithBagInfo(object data, int position)
    {
        slotPosition = position;
        equipmentData = data as EquipDataInfo;
        ornamentData = data as OrnamentDataInfo;
        if (equipmentData != null)
        {
            iconCtrl.SetEquipWithOutName(equipmentData);
        }
        else if (ornamentData != null)
        {
            iconCtrl.SetOrnamentWithOutName(ornamentData);
        }
        ShowFilled(data != null);
    }

    // What another player's hero wears: type 1 equipment, type 2 ornament.
    public void SetEquipWithClubInfo(HeroEquipInfo info, int position)
    {
        slotPosition = position;
        equipmentData = null;
        ornamentData = null;
        iconCtrl.SetInfo(info.templateId, info.type == 1 ? EItemType.EquipmentAndDebris : EItemType.ornaments, -1);
        ShowFilled(true);
    }

    // The server's record of the piece worn, or null for an empty slot.
    public void SetEquipWithSvrInfo(HeroEquipInfo info, int position)
    {
        if (info == null)
        {
            SetEquipWithBagInfo(null, position);
            return;
        }
        SetEquipWithClubInfo(info, position);
    }

    void ShowFilled(bool filled)
    {
        if (!filled)
        {
            iconCtrl.SetNone();
        }
        iconCtrl.gameObject.SetActive(filled);
        emptyMark.SetActive(!filled);
    }

    void OnClick()
    {
        handleObj.SendMessage("OnEquipSlotClicked", this);
    }
}
