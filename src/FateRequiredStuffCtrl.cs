/*
 * Renders one fate requirement slot. From the item type it looks up the icon, quality, colored
 * name and transform flag in the matching template table. It dims the icon unless the item is both
 * obtained and equipped, and puts the name in the enabled or disabled label according to
 * ownership. The type, id and ownership are stored so the click can open the origin panel for
 * items not yet obtained, the hero attribute panel for owned heroes, or item tips otherwise.
 */
using UnityEngine;

public class FateRequiredStuffCtrl : MonoBehaviour
{
    public UIIconCtrl iconCtrl;
    public UILabel enabledNameLabel;
    public UILabel disableNameLabel;

    public GameObject newMark;

    /// <summary>
    /// These are saved by SetData and read only by OnClick.
    /// </summary>
    private int stuffType;
    private int stuffId;
    private bool hasGotStuff;
    public void SetData(int itemType, int itemId, bool isHero, bool hasGot, bool hasEquiped, bool isNew)
    {
        // An unknown type or a missing template leaves icon 0, quality 0 and an empty name, which
        // clears both name labels further down.
        int itemIconId = 0;
        int quality = 0;
        string itemName = string.Empty;
        bool isTransform = false;

        stuffType = itemType;
        stuffId = itemId;
        hasGotStuff = hasGot;

        if (itemType == (int)EItemType.EquipmentAndDebris)
        {
            EquipTemplateVO equipVO = EquipTemplateVODataCenter.GetTemplateVO(itemId, false);
            if (equipVO != null)
            {
                itemIconId = equipVO.piture;
                quality = equipVO.grade; 
                isTransform = equipVO.isGold == 1;
                itemName = MUtils.GetItemQualityColor(quality) + StormLocalization.Get(equipVO.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.ornaments)
        {
            OrnamentsTemplateVO ornament = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (ornament != null)
            {
                itemIconId = ornament.piture;
                quality = ornament.grade;
                isTransform = ornament.isGold == 1;
                itemName = MUtils.GetItemQualityColor(quality) + StormLocalization.Get(ornament.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.Hero)
        {
            HeroTemplateVO hero = HeroTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (hero != null)
            {
                itemIconId = hero.piture;
                quality = hero.grade;
                itemName = MUtils.GetHeroQualityColor(quality) + StormLocalization.Get(hero.nameType) + "[-]";
                isTransform = hero.reincarnation == 1;
            }
        }

        iconCtrl.SetInfo(null, -1, itemIconId, quality, 0, null, isTransform, false);
        // The icon and quality frame are dimmed to 0.55 of each channel unless the item is both
        // obtained and equipped; otherwise both are reset to full white.
        if (!hasGot || !hasEquiped)
        {
            iconCtrl.qualityBg.color = new Color(0.55f, 0.55f, 0.55f);
            iconCtrl.iconImg.uiSprite.color = new Color(0.55f, 0.55f, 0.55f);
        }
        else
        {
            iconCtrl.qualityBg.color = new Color(1f, 1f, 1f);
            iconCtrl.iconImg.uiSprite.color = new Color(1f, 1f, 1f);
        }

        // Only one name label carries text at a time: enabled when obtained, disabled when not.
        if (!string.IsNullOrEmpty(itemName))
        {
            if (hasGot)
            {
                enabledNameLabel.text = itemName;
                disableNameLabel.text = string.Empty;
            }
            else
            {
                enabledNameLabel.text = string.Empty;
                disableNameLabel.text = itemName;
            }
        }
        else
        {
            enabledNameLabel.text = string.Empty;
            disableNameLabel.text = string.Empty;
        }

        // newMark is optional, so slots without it simply skip the new marker.
        if (newMark != null)
            newMark.SetActive(isNew);
    }

    void OnClick()
    {
        if (!hasGotStuff)
        {
            // The origin panel receives the id and then the type, the same order FateItemCtrl uses
            // for items that have not been obtained.
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { stuffId, stuffType});
        }
        else
        {
            if (stuffType == (int)EItemType.Hero)
                UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", new object[] { 1, stuffId});
            else
                MUtils.ShowItemPoptips(stuffType, stuffId, this.transform);
        }
    }
}
