/*
 * Strengthens one piece of equipment and hosts the refining sub-panel. The open arguments choose
 * the tab and the equipment; without them, the first equipment in the bag is used. OnTabSelected
 * keeps refiningPanel open exactly while the refine tab is current, and redraws the strengthen
 * view otherwise. Strengthen requests go to the server, and their results come back through
 * OnStrengthenSucced and OnAutoStrengthenFinished, reachable through the static instance while the
 * panel is open. Each result shows a floating tip and redraws the view, and EQUIP_IN_SLOT updates
 * redraw it too.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Strengthen and refine of a piece of equipment. Opened with (1, equipment) for strengthening or
/// (2, equipment) for refining; strengthening is done here (one level, or automatically as far as
/// the money goes), refining by the refiningPanel.
/// </summary>
public class UIEquipEnhanceAndRefiningPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_ENHANCE = 0;
    public const int TAB_INDEX_REFINE = 1;

    public static UIEquipEnhanceAndRefiningPanel instance;

    public UITabCtrl tabCtrl;
    public GameObject enhanceGroup;
    public UIIconCtrl equipIcon;
    public UILabel lblEquipName;
    public UILabel lblEnhanceLev;
    public UILabel lblAttNow;
    public UILabel lblAttNext;
    public UIEquipRefiningPanel refiningPanel;
    public GameObject prefabSuccessTips;
    public Transform tipsEndPoint;

    private EquipDataInfo equipData;
    private int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        // -1 matches no tab, so the first selection in OnTabSelected is never skipped as a repeat
        // and never closes a refine panel that was not opened.
        curSelTab = -1;
        int tab = TAB_INDEX_ENHANCE;
        if (obj != null && obj.Length > 1)
        {
            // A first argument of 2 selects refining; any other value selects strengthening. The
            // arguments must be an int and an EquipDataInfo.
            tab = (int)obj[0] == 2 ? TAB_INDEX_REFINE : TAB_INDEX_ENHANCE;
            equipData = (EquipDataInfo)obj[1];
        }
        else
        {
            equipData = BagDataCenter.GetEquipsInBag().Count > 0 ? BagDataCenter.GetEquipsInBag()[0] : null;
        }
        tabCtrl.SelectTab(tab);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnEquipUpdated);
    }

    protected override void _OnClose()
    {
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnEquipUpdated);
        // The refine sub-panel is open only while its tab is current, so it is closed together
        // with this panel.
        if (curSelTab == TAB_INDEX_REFINE)
        {
            refiningPanel.OnClose();
        }
    }

    public void OnTabSelected(int select)
    {
        if (curSelTab == select)
        {
            return;
        }
        // The tab being left is closed before the new one opens, which keeps at most one
        // refiningPanel.OnOpen outstanding.
        if (curSelTab == TAB_INDEX_REFINE)
        {
            refiningPanel.OnClose();
        }
        curSelTab = select;
        enhanceGroup.SetActive(select == TAB_INDEX_ENHANCE);
        if (select == TAB_INDEX_REFINE)
        {
            refiningPanel.OnOpen(equipData);
        }
        else
        {
            SetEnhanceData();
        }
    }

    void OnEquipUpdated(params object[] objs)
    {
        if (curSelTab == TAB_INDEX_ENHANCE)
        {
            SetEnhanceData();
        }
    }

    /// <summary>
    /// Each attribute the equipment has, now (base + growth × level) and after one more level.
    /// </summary>
    void SetEnhanceData()
    {
        if (equipData == null)
        {
            return;
        }
        // Reloads the latest copy by bag key, so the level reflects the last strengthening; if the
        // key is no longer found, the old copy is kept.
        equipData = BagDataCenter.GetEquipByKey(equipData.equipBagInfo.key) ?? equipData;
        EquipTemplateVO eq = equipData.equipTemplateVO;
        int lv = equipData.equipBagInfo.lv;
        equipIcon.SetEquipWithOutName(equipData);
        lblEquipName.text = MUtils.GetHeroQualityColor(eq.grade) + StormLocalization.Get(eq.nameID) + "[-]";
        lblEnhanceLev.text = string.Format("Lv.{0}", lv);

        // The three arrays are parallel by index: attribute i has base value i, growth i and name
        // key i.
        int[] baseValues = { eq.attack, eq.magicResistance, eq.armor, eq.hp };
        int[] upValues = { eq.attackUp, eq.magicResistanceUp, eq.armorUp, eq.hpUp };
        string[] keys = { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };
        StringBuilder now = new StringBuilder();
        StringBuilder next = new StringBuilder();
        for (int i = 0; i < baseValues.Length; i++)
        {
            // Attributes with a base of 0 are left out entirely, even if their growth is not 0.
            if (baseValues[i] == 0)
            {
                continue;
            }
            // With base 100, growth 5 and level 3, the current line shows 115 and the next-level
            // line shows 120.
            now.AppendLine(StormLocalization.Get(keys[i]) + ":" + MUtils.FormatNumber(baseValues[i] + upValues[i] * lv));
            next.AppendLine(StormLocalization.Get(keys[i]) + ":" + MUtils.FormatNumber(baseValues[i] + upValues[i] * (lv + 1)));
        }
        // TrimEnd removes the line break that AppendLine leaves after the last attribute.
        lblAttNow.text = now.ToString().TrimEnd();
        lblAttNext.text = next.ToString().TrimEnd();
    }

    public void OnStrengthenBtnClicked()
    {
        if (equipData != null)
        {
            EquipCGMessage.CG_Streng_Equip(equipData.equipBagInfo.key, true);
        }
    }

    public void OnAutoStrengthenBtnClicked()
    {
        if (equipData != null)
        {
            EquipCGMessage.CG_QuickStreng_Equip(equipData.equipBagInfo.key, true);
        }
    }

    public void OnStrengthenSucced(GC_Streng_Equip_Msg msg)
    {
        // A crit shows the crit text plus the level gain, for example "+2" when lvUp is 2;
        // otherwise the plain success text is shown.
        ShowTips(msg.isCrit == 1 ? StormLocalization.Get("Equip_Strengthen_Crit") + " +" + msg.lvUp : StormLocalization.Get("Equip_Strengthen_Success"));
        SetEnhanceData();
    }

    public void OnAutoStrengthenFinished(GC_QuickStreng_Equip_Msg msg)
    {
        ShowTips(StormLocalization.Get("Equip_Strengthen_Success"));
        SetEnhanceData();
    }

    public void OnRefineReplaceSucced()
    {
        refiningPanel.OnReplaceSuccedEffect();
    }

    void ShowTips(string text)
    {
        GameObject tips = Instantiate(prefabSuccessTips);
        // Setting parent keeps the world scale, so the local scale is reset to one under this
        // panel.
        tips.transform.parent = transform;
        tips.transform.localScale = Vector3.one;
        tips.GetComponent<UIEquipEnhanceSuccessTips>().ShowTips(text, tipsEndPoint);
    }
}
