/*
 * Shows one hero's stats and worn items. SetLeftPageData always refreshes level, power, detailed
 * attributes and, when visible, the fate list, while SetData fills the right page only when
 * rightGroup is active. The right page's labels wait for the change animation, and its six slots
 * are filled from bag and ornament data looked up by the hero's key. Slot clicks open either the
 * chooser or the source of a preset item, and herodata, set by SetLeftPageData, gates every
 * handler.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attribute tab of the hero info panel. The left page (level, power, detailed attributes, fates)
/// is shared with the other tabs; the right page holds the four main attributes and the six slots
/// (1 to 4 equipment, 5 and 6 ornaments), whose clicks open the equipment chooser.
/// </summary>
public class HeroInfoPanelAttributePage : MonoBehaviour
{
    public UILabel labelLevel;
    public NumberEffect powerValue;
    public HeroAttributeCtrl detailedAttributes;
    public UIDynamicListCtrl fateList;

    public GameObject rightGroup;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    /// <summary>
    /// Indexed from 0: entries 0 to 3 take positions 1 to 4, entries 4 and 5 take positions 5 and
    /// 6.
    /// </summary>
    public List<EquipSlotCtrl> equipSlotInHero;
    public HeroAttributeChangingAnimation attributeChangeAnima;

    private HeroData herodata;

    public HeroData GetData()
    {
        return herodata;
    }

    public void SetData(HeroData data)
    {
        SetLeftPageData(data);
        if (rightGroup.activeSelf)
        {
            SetRightPageData(data);
        }
    }

    public void SetLeftPageData(HeroData data)
    {
        herodata = data;
        // fightPower is cast to int for the counter.
        powerValue.numValue = (int)data.heroServerData.fightPower;
        // Shown as hero level over role level, e.g. 35/40.
        labelLevel.text = data.heroServerData.lv + "/" + RoleDataCenter.roleInfoData.roleInfoBean.lv;
        detailedAttributes.SetData(data.heroServerData);
        // The fate list is only rebuilt while it is visible; ShowFateList hides or shows it.
        if (fateList.gameObject.activeInHierarchy)
        {
            List<FateItemData> list = HeroDataCenter.GetFateDatList(data);
            fateList.SetList(list.Count, list);
        }
    }

    void SetRightPageData(HeroData data)
    {
        // The labels are left to the change animation while it counts.
        if (!attributeChangeAnima.IsPlaying())
        {
            attributeChangeAnima.HideDeltaLabels();
            labelHealthy.text = data.heroServerData.hp.ToString();
            labelAttack.text = data.heroServerData.attack.ToString();
            labelPhyDef.text = data.heroServerData.armor.ToString();
            labelMagDef.text = data.heroServerData.magicResistance.ToString();
        }
        // Slots refresh even while the animation runs.
        OnEquipDataReceived();
        OnOrnamentDataReceived();
    }

    public void ShowFateList(bool bShow)
    {
        fateList.gameObject.SetActive(bShow);
    }

    public void StopAttributeChaningAnimation()
    {
        attributeChangeAnima.Stop();
    }

    public void OnEquipDataReceived()
    {
        if (herodata == null)
        {
            return;
        }
        EquipDataInfo[] equips = BagDataCenter.GetEquipsOnHero(herodata.heroServerData.key);
        // Expects at least four entries from GetEquipsOnHero; entry i goes to the slot for
        // position i + 1.
        for (int i = 0; i < 4; i++)
        {
            equipSlotInHero[i].SetEquipWithBagInfo(equips[i], i + 1);
        }
    }

    public void OnOrnamentDataReceived()
    {
        if (herodata == null)
        {
            return;
        }
        OrnamentDataInfo[] ornaments = OrnamentDataCenter.GetOrnamentsOnHero(herodata.heroServerData.key);
        equipSlotInHero[4].SetEquipWithBagInfo(ornaments[0], 5);
        equipSlotInHero[5].SetEquipWithBagInfo(ornaments[1], 6);
    }

    public void OnEquimentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (herodata == null || oldData.key != herodata.heroServerData.key)
        {
            return;
        }
        // Starts from the old values and counts by the deltas, e.g. attack 100 to 130 plays from
        // 100 with +30.
        attributeChangeAnima.Play(oldData.attack, oldData.hp, oldData.armor, oldData.magicResistance,
            newData.attack - oldData.attack, newData.hp - oldData.hp, newData.armor - oldData.armor, newData.magicResistance - oldData.magicResistance);
    }

    /// <summary>
    /// The chooser opens when the bag holds something for the slot; otherwise the source of the
    /// slot's preset item is shown.
    /// </summary>
    public void OnEquipSlotClicked(EquipSlotCtrl slot)
    {
        if (herodata == null)
        {
            return;
        }
        // Positions 1 to 4 are equipment and 5 and 6 ornaments, so the bag check and the item type
        // follow from it.
        bool isEquip = slot.slotPosition < 5;
        bool hasInBag = isEquip ? BagDataCenter.HasEquipmentInBagByType(slot.slotPosition) : OrnamentDataCenter.HasOrnamenttInBagByType(slot.slotPosition);
        if (hasInBag)
        {
            object current = isEquip ? slot.equipmentData : slot.ornamentData;
            UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", (EmEquipPosition)slot.slotPosition, current, herodata, true);
            return;
        }
        constantTemplateVO cvo = StaticDataCenter.GetConstVO();
        // Ordered by slot position, so position 5 picks pretermissionTrump through index 4.
        int[] preset = { cvo.pretermissionWeapon, cvo.pretermissionHeadpiece, cvo.pretermissionCuirass, cvo.pretermissionShoes, cvo.pretermissionTrump, cvo.pretermissionphylactery };
        EItemType eType = isEquip ? EItemType.EType_Template_Equip : EItemType.EType_Template_Ornament;
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", preset[slot.slotPosition - 1], eType);
    }

    public void OnOneKeyPutOnBtnClicked()
    {
        if (herodata != null)
        {
            EquipCGMessage.CG_QuickDress_Equip(herodata.heroServerData.key, true);
            // Recorded after the quick-dress request is sent, using the hero's heroId.
            HeroDataCenter.equipmentChangedHeroId = herodata.heroServerData.heroId;
        }
    }
}
