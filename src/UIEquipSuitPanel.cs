/*
 * Shows the suit of one piece of equipment, or hides itself when the equipment belongs to no suit.
 * It draws up to four suit-piece icons, marks and counts the pieces the hero wears, then colours
 * each bonus tier by whether that count reaches the tier's requirement. Bonus turns one attribute
 * id and value into text. IsWorn checks either the other player's cached gear or the local hero's
 * equipped items.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// The suit of a piece of equipment: its pieces, marked when the hero wears them, and the bonus of
/// each tier, lit when enough pieces are worn. Hidden for equipment of no suit.
/// </summary>
public class UIEquipSuitPanel : MonoBehaviour
{
    public UILabel lblSuitName;
    public UIIconCtrl[] suitEquipIcons = new UIIconCtrl[4];
    public GameObject[] wornMarks = new GameObject[4];
    public UILabel[] lblSuitTiers = new UILabel[3];

    /// <summary>
    /// isOthers: the hero is another player's, so what it wears comes from OtherPlayerDataCenter.
    /// isPreview: only the suit is shown, nothing counts as worn.
    /// </summary>
    public void OpenEquipSuitPanel(EquipDataInfo equip, bool isOthers, HeroData heroData, bool isPreview)
    {
        SuitTemplateVO suit = equip == null ? null : StaticDataCenter.GetSuitTempByEquipID(equip.equipTemplateVO.equipID);
        gameObject.SetActive(suit != null);
        if (suit == null)
        {
            return;
        }
        lblSuitName.text = StormLocalization.Get(suit.namelange);

        int[] suitEquipIds = { suit.equipid1, suit.equipid2, suit.equipid3, suit.equipid4 };
        int wornCount = 0;
        for (int i = 0; i < suitEquipIcons.Length; i++)
        {
            // A piece id of 0 or less is an empty slot; its icon is hidden and it never counts as
            // worn.
            bool show = i < suitEquipIds.Length && suitEquipIds[i] > 0;
            suitEquipIcons[i].gameObject.SetActive(show);
            // In preview, or without a hero, nothing is worn, so every tier stays unlit.
            bool worn = show && !isPreview && heroData != null && IsWorn(suitEquipIds[i], isOthers, heroData);
            wornMarks[i].SetActive(worn);
            if (show)
            {
                suitEquipIcons[i].SetInfo(suitEquipIds[i], EItemType.EquipmentAndDebris, -1);
            }
            if (worn)
            {
                wornCount++;
            }
        }

        // needs[i] and bonus[i] describe the same tier. A tier whose need is 0 or less is hidden.
        int[] needs = { suit.num1, suit.num2, suit.num3 };
        string[][] bonus = {
            new[] { Bonus(suit.property11, suit.pronum11.ToString()), Bonus(suit.property12, suit.pronum12.ToString()), Bonus(suit.property13, suit.pronum13.ToString()), Bonus(suit.property14, suit.pronum14.ToString()) },
            new[] { Bonus(suit.property21, suit.pronum21.ToString()), Bonus(suit.property22, suit.pronum22.ToString()), Bonus(suit.property23, suit.pronum23.ToString()), Bonus(suit.property24, suit.pronum24.ToString()) },
            new[] { Bonus(suit.property31, suit.pronum31.ToString()), Bonus(suit.property32, suit.pronum32), Bonus(suit.property33, suit.pronum33.ToString()), Bonus(suit.property34, suit.pronum34.ToString()) } };
        for (int i = 0; i < lblSuitTiers.Length; i++)
        {
            bool show = i < needs.Length && needs[i] > 0;
            lblSuitTiers[i].gameObject.SetActive(show);
            if (!show)
            {
                continue;
            }
            StringBuilder sb = new StringBuilder();
            // One colour tag marks a reached tier and another an unreached one. With 3 pieces
            // worn, a tier needing 2 is lit and a tier needing 4 is not.
            sb.Append(wornCount >= needs[i] ? "[5eff19]" : "[a0a0a0]");
            // The text reads as "(need)" followed by the tier's non-empty bonuses, then a closing
            // "[-]".
            sb.Append("(" + needs[i] + ")");
            foreach (string s in bonus[i])
            {
                if (s.Length > 0)
                    sb.Append(" ").Append(s);
            }
            lblSuitTiers[i].text = sb.Append("[-]").ToString();
        }
    }

    static string Bonus(int property, string num)
    {
        // An attribute id of 0 or less yields an empty string, which the tier loop skips; a
        // positive id is cast to EmFateAttributes to get its name.
        return property > 0 ? HeroDataCenter.GetFateAttributeName((EmFateAttributes)property) + "+" + num : string.Empty;
    }

    static bool IsWorn(int equipId, bool isOthers, HeroData heroData)
    {
        if (isOthers)
        {
            GC_Get_Equipment_Ornaments_Msg others = OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(heroData.heroServerData.key);
            // For another player, only entries with type 1 and a matching templateId count as
            // worn.
            return others != null && others.heroEquipInfoList.Exists(info => info.type == 1 && info.templateId == equipId);
        }
        foreach (EquipDataInfo worn in BagDataCenter.GetEquipsOnHero(heroData.heroServerData.key))
        {
            // Compares the equipment's template id, not its bag key, with the suit piece id.
            if (worn != null && worn.equipBagInfo.equipId == equipId)
                return true;
        }
        return false;
    }
}
