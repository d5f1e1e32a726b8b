/*
 * Fills the advance tab for one hero. SetData builds the next step's template id from the hero's
 * grade, type and step level, shows that step's gains, level and money, and SetMaterialList shows
 * each needed material with owned/needed counts. advanceTmpl stays null at the top step. The click
 * handler checks that, then hero level, isMaterialEnough and coins, in that order, before sending
 * the step-up request; OnBagUpdated recomputes materials while the page is shown.
 */
using UnityEngine;

/// <summary>
/// Advance tab of the hero info panel: the next step's attribute gains, required hero level, money
/// and up to four materials; advancing is asked of the server once level, materials and money
/// check out.
/// </summary>
public class HeroInfoPanelAdvancePage : MonoBehaviour
{
    public UILabel lblStep;
    public UILabel lblAttributeUp;
    public UILabel lblNeedLevel;
    public UILabel lblSpendMoney;
    /// <summary>
    /// One icon per material row of the template; slots whose needed count is zero are hidden.
    /// </summary>
    public UIIconCtrl[] materialItemArray = new UIIconCtrl[4];
    public GameObject btnGroup;
    public GameObject toppestStepTip;

    private HeroData heroData;
    private GrowupAdvanceTemplateVO advanceTmpl;
    /// <summary>
    /// Set by SetMaterialList and read by OnAdvanceBtnClicked; true when every shown material is
    /// covered, including when no material is needed at all.
    /// </summary>
    private bool isMaterialEnough;

    public void SetData(HeroData data)
    {
        heroData = data;
        // Cleared first so a topmost hero leaves it null, which turns the click into the
        // highest-grade tip and stops bag refreshes.
        advanceTmpl = null;
        lblStep.text = "+" + data.heroServerData.stepLv;

        // A missing hero template is treated like the step cap, since the advance id needs its
        // grade and type.
        bool isToppest = data.heroTmpl == null || data.heroServerData.stepLv >= StaticDataCenter.GetConstVO().growupAdvanceLimit;
        toppestStepTip.SetActive(isToppest);
        btnGroup.SetActive(!isToppest);
        if (isToppest)
        {
            lblAttributeUp.text = string.Empty;
            lblNeedLevel.text = string.Empty;
            lblSpendMoney.text = string.Empty;
            foreach (UIIconCtrl item in materialItemArray)
                item.gameObject.SetActive(false);
            return;
        }

        // The same id as HeroDataCenter.CouldAdvance: grade, last digit of the hero type, next step.
        int advanceId = data.heroTmpl.grade * 1000 + (data.heroTmpl.heroType % 10) * 100 + data.heroServerData.stepLv + 1;
        // For example grade 3, heroType 12 and stepLv 4 give 3000 + 200 + 5 = 3205.
        advanceTmpl = GrowupAdvanceTemplateVODataCenter.GetTemplateVO(advanceId);
        lblAttributeUp.text = string.Format("{0}+{1} {2}+{3} {4}+{5} {6}+{7}",
            StormLocalization.Get("EquipRefineType1"), advanceTmpl.attackUp, StormLocalization.Get("EquipRefineType3"), advanceTmpl.hpUp,
            StormLocalization.Get("EquipRefineType2"), advanceTmpl.armorUp, StormLocalization.Get("EquipRefineType10"), advanceTmpl.magicResistanceUp);
        lblNeedLevel.text = "Lv." + advanceTmpl.level;
        lblSpendMoney.text = MUtils.FormatNumber(advanceTmpl.spendMoney);
        SetMaterialList();
    }

    void SetMaterialList()
    {
        // Each row is type, template id and needed count for one material.
        int[,] materials = { { advanceTmpl.materialType1, advanceTmpl.materialID1, advanceTmpl.material1 }, { advanceTmpl.materialType2, advanceTmpl.materialID2, advanceTmpl.material2 },
            { advanceTmpl.materialType3, advanceTmpl.materialID3, advanceTmpl.material3 }, { advanceTmpl.materialType4, advanceTmpl.materialID4, advanceTmpl.material4 } };
        isMaterialEnough = true;
        for (int i = 0; i < materialItemArray.Length; i++)
        {
            // Guards against more icons than rows; extra icons get a need of zero and stay hidden.
            int needCount = i < materials.GetLength(0) ? materials[i, 2] : 0;
            materialItemArray[i].gameObject.SetActive(needCount > 0);
            if (needCount == 0)
            {
                continue;
            }
            // The icon's user data is {id, type}, which OnMaterialItemClicked hands to the
            // material source panel.
            CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(materials[i, 0], materials[i, 1], true);
            bool enough = info.ownCount >= needCount;
            isMaterialEnough &= enough;
            materialItemArray[i].SetInfo(info.myName, 0, info.iconID, info.grade, info.heroLevelIconID, new object[] { materials[i, 1], materials[i, 0] },
                info.isGoldPurpleHero, info.isHeroFragment);
            // Shows owned/needed, e.g. 3/5, wrapped in one of two color tags by whether the stock
            // covers the need.
            materialItemArray[i].lblNumber.text = string.Format(enough ? "[5eff19]{0}/{1}[-]" : "[ff1f00]{0}/{1}[-]",
                MUtils.FormatNumber(info.ownCount), MUtils.FormatNumber(needCount));
        }
    }

    public void OnBagUpdated()
    {
        if (gameObject.activeSelf && advanceTmpl != null)
        {
            SetMaterialList();
        }
    }

    public void OnAdvanceBtnClicked()
    {
        if (advanceTmpl == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_HighestGrade"), true);
            return;
        }
        if (heroData.heroServerData.lv < advanceTmpl.level)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Id_HeroSystem_UpgradeLevel_Insufficient"), advanceTmpl.level), true);
            return;
        }
        if (!isMaterialEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_UpgradeMaterial_Insufficient"), true);
            return;
        }
        if (!MUtils.CheckUserCoinAndShowNotice(advanceTmpl.spendMoney))
        {
            return;
        }
        // Stores the hero's heroId, not its key, before the step-up request is sent with the key.
        HeroDataCenter.advancedHeroHeorId = heroData.heroServerData.heroId;
        HeronewCGMessage.CG_UpStep_HeroInfo(heroData.heroServerData.key);
    }

    public void OnMaterialItemClicked(UIIconCtrl ctrl)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ctrl.userDataArray);
    }

    public void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Other heroes' advances are ignored so the tip matches the hero on show.
        if (heroData != null && heroData.heroServerData.key == oldData.key)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Id_HeroSystem_AdvanceSuccess"), newData.stepLv), true);
        }
    }
}
