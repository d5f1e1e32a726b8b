/*
 * Shows a hero's next trait-level upgrade. SetData checks whether the hero is at its top level,
 * looks up the next grow-up template and fills the instruction grid and the material slots.
 * SetMaterialList and SetMaterailItem draw each material's owned/needed count and tally satisfied
 * slots in isMaterialEnough. OnUpgradeBtnClicked later reads that tally along with couldUpdate,
 * isToppestLevel and a hero level check. OnBagUpdated redraws the materials while the page is
 * active, and the click handlers reuse the cached heroGrowupTmpl or recompute it to open material
 * source panels. SetData must run before the handlers, most of which read heroData without a null
 * check.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroInfoPanelUpgradePage : MonoBehaviour
{
    public UnityEngine.GameObject enableCtrlGroup;
    public UnityEngine.GameObject disableCtrlGroup;

    public UISuperGrid upgradeGrid;
    public GameObject upgradeInstructionCtrlPrefab;

    public GameObject materialListGroup;

    public GameObject btnGroup;
     public GameObject commonlyFragmentBtn;//万能精魄获取途径

    public GameObject toppestLevelTip;

    /// <summary>
    /// Slots are addressed by index in SetMaterailItem; SetMaterialList writes indices 0 and 1.
    /// </summary>
    public UIIconCtrl[] materialItemArray = new UIIconCtrl[5];

    private HeroData heroData;

    /// <summary>
    /// Count of material slots whose need is met, with zero-need slots counted as met.
    /// SetMaterialList resets it to 0, and OnUpgradeBtnClicked compares it with
    /// materialItemArray.Length.
    /// </summary>
    private int isMaterialEnough;

    private bool couldUpdate;

    private bool isToppestLevel;

    // if we cannot find the next grow up info of 'heroTmpl' at this time, it will be 'null'
    private GrowupskillTemplateVO heroGrowupTmpl;

    public void SetData(HeroData data)
    {
        // Cleared before the template check, so an early return leaves no template from a
        // previously shown hero. OnGetFragmentBtnClicked and OnHeroStarUped then do nothing.
        heroGrowupTmpl = null;

        heroData = data;
        HeroTemplateVO tmpl = data.heroTmpl;

        if (tmpl == null)
        {
            Debug.LogError("hero template id = " + data.heroServerData.heroId + " is not found");
            return;
        }

        // The two control groups and the grid are toggled from this flag; OnUpgradeBtnClicked
        // checks it again.
        couldUpdate = true;
        enableCtrlGroup.SetActive(couldUpdate);
        disableCtrlGroup.SetActive(!couldUpdate);
        upgradeGrid.gameObject.SetActive(couldUpdate);

        toppestLevelTip.SetActive(false);

        if (!couldUpdate)
        {
            return;
        }

        // Top level applies only when reincarnation is 0 and traitLv has reached the grade's
        // grow-up limit. For example, with limit 5 and traitLv 5, the tip shows and the materials
        // and buttons hide.
        isToppestLevel = (tmpl.reincarnation == 0 && data.heroServerData.traitLv >= HeroDataCenter.GetGrowupLimit(tmpl.grade));
        toppestLevelTip.SetActive(isToppestLevel);
        materialListGroup.SetActive(!isToppestLevel);
        btnGroup.SetActive(!isToppestLevel);

        // Can be null when no next template exists. SetMaterialList then returns without touching
        // the slots.
        heroGrowupTmpl = GetGrowupTemplate(tmpl, (int)data.heroServerData.traitLv);

        // The instruction grid is filled at every level, including the top one.
        List<HeroUpgradeInstruction> list = HeroDataCenter.GetAllSkillText(tmpl.heroID, (int)data.heroServerData.traitLv);
        upgradeGrid.SetInfoList<HeroUpgradeInstruction>(list, upgradeInstructionCtrlPrefab, true, true);

        if (!isToppestLevel)
        {
            SetMaterialList(heroGrowupTmpl);
        }
    }

    public void SetMaterialList(GrowupskillTemplateVO heroGrowupTmpl)
    {
        if (heroGrowupTmpl == null)
        {
            return;
        }

        isMaterialEnough = 0;

        // Material 1 goes to slot 0 and material 2 to slot 1; each slot adds at most one to
        // isMaterialEnough.
        SetMaterailItem(0, heroGrowupTmpl.materialType1, heroGrowupTmpl.materialID1, heroGrowupTmpl.material1);
        SetMaterailItem(1, heroGrowupTmpl.materialType2, heroGrowupTmpl.materialID2, heroGrowupTmpl.material2);

    }

    private void SetMaterailItem(int index, int mtype, int itemID, int needCount)
    {
        // A need of 0 marks an unused slot: it is hidden and still counted as satisfied.
        if (needCount == 0)
        {
            materialItemArray[index].gameObject.SetActive(false);
            isMaterialEnough++;
            return;
        }

        materialItemArray[index].gameObject.SetActive(true);

        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(mtype, itemID, true);

        // Wraps the name in the quality colour tag; "[-]" closes it in NGUI label markup.
        commonItemInfo.myName = MUtils.GetHeroQualityColor(commonItemInfo.grade) + commonItemInfo.myName + "[-]";

        string ownCount = null;
        // Example: own 30, need 20 gives green "30/20" and counts the slot; own 10, need 20 gives
        // red "10/20" and does not count it.
        if (needCount <= commonItemInfo.ownCount)
        {
            ownCount = string.Format("[5eff19]{0}/{1}[-]", MUtils.FormatNumber(commonItemInfo.ownCount), MUtils.FormatNumber(needCount));
            isMaterialEnough++;
        }
        else
        {
            ownCount = string.Format("[ff1f00]{0}/{1}[-]", MUtils.FormatNumber(commonItemInfo.ownCount), MUtils.FormatNumber(needCount));
        }

        // Item ID comes before type, the same order OnGetFragmentBtnClicked passes materialID1 and
        // materialType1 to the material origin panel.
        object[] userData = new object[] { itemID, mtype };
        materialItemArray[index].SetInfo(commonItemInfo.myName, 0, commonItemInfo.iconID,
            commonItemInfo.grade, commonItemInfo.heroLevelIconID, userData,
            commonItemInfo.isGoldPurpleHero, commonItemInfo.isHeroFragment);

        materialItemArray[index].lblNumber.text = ownCount;
    }

    // the next grow up template (next traitlv)
    private GrowupskillTemplateVO GetGrowupTemplate(HeroTemplateVO heroTmpl, int traitLv)
    {
        if (heroTmpl == null)
        {
            return null;
        }

        // A non-reincarnating hero already at its grade limit has no next template.
        if (heroTmpl.reincarnationhero == 0 && traitLv == HeroDataCenter.GetGrowupLimit(heroTmpl.grade))
        {
            return null;
        }

        // get custom grow up limit
        int growupLimit = HeroDataCenter.GetGrowupLimit(heroTmpl.grade);
        // A positive reincarnationstar1 caps the limit one below it. Example: grade limit 5 and
        // reincarnationstar1 4 give a limit of 3.
        if (heroTmpl.reincarnationstar1 > 0 && growupLimit > heroTmpl.reincarnationstar1 - 1)
        {
            growupLimit = heroTmpl.reincarnationstar1 - 1;
        }

        // calculate the next growup template id
        int nextGrowupTmplId = 0;
        if (traitLv < growupLimit)
        {
            // Next level of the same hero. Example: heroID 1012 at traitLv 3 under limit 5 gives
            // 101204.
            nextGrowupTmplId = (heroTmpl.heroID * 100) + traitLv + 1; 
        }
        else if (heroTmpl.reincarnationhero > 0)
        {
            // At the limit, a reincarnating hero moves to level 0 of the reincarnation hero.
            // Example: reincarnationhero 1050 gives 105000.
            nextGrowupTmplId = heroTmpl.reincarnationhero * 100;
        }

        // The ID stays 0 when the hero is at the limit and has no reincarnationhero, so null is
        // returned.
        if (nextGrowupTmplId > 0)
        {
            // no matter if grow up info of id = 'growTmpl' exsit
            return StaticDataCenter.GetGrowupskillTemplateVO(nextGrowupTmplId);
        }
        else
        {
            return null;
        }
    }

    // 背包内物品数据有更新则会通知调用此函数
    public void OnBagUpdated()
    {
        if (gameObject.activeSelf)
        {
            // Recomputes the template for the drawing only; the cached heroGrowupTmpl field is not
            // updated here.
            SetMaterialList(GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv));
        }
    }

    /// <summary>
    /// The checks run in order: template, couldUpdate, top level, next template, hero level,
    /// materials. The first failure shows its tip and stops.
    /// </summary>
    public void OnUpgradeBtnClicked()
    {
        // one more judgement

        if (heroData.heroTmpl == null)
        {
            UIPopTipsManager.PopText("Error: HeroTmeplateVO for this hero is not existed", true);
            return;
        }

        //the hero could not uprade
        if (!couldUpdate)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_HeroCannotUprade"), true);
            return;
        }

        //the hero has reached the top grade
        if (isToppestLevel)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_HighestGrade"), true);
            return;
        }

        GrowupskillTemplateVO growTmp = GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv);
        if (growTmp == null) 
        {
            UIPopTipsManager.PopText("Error: GrowupskillTemplateVO for this hero is not existed", true);
            return;
        }

        // player lv not enough
        if (growTmp.level > heroData.heroServerData.lv)
        {
            // The required level is inserted into the localized format string.
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Id_HeroSystem_UpgradeLevel_Insufficient"), growTmp.level), true);
            return;
        }

        // The upgrade request goes out only when the satisfied-slot count from the last
        // SetMaterialList equals the slot array length; otherwise a material shortage tip is
        // shown.
        if(materialItemArray.Length == isMaterialEnough)
        {
            HeroDataCenter.AddVanceHero(heroData.heroServerData.key);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_UpgradeMaterial_Insufficient"), true);
        }
    }

    /// <summary>
    /// 万能魂魄获取入口
    /// </summary>
    public void OnCommonlyFragmentClick()
    {
        if (heroData == null) return;
        // Only the first material of the next template is handed to the fragment panel as reward
        // data.
        GrowupskillTemplateVO growTmp = GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv);
        if (growTmp != null)
        {
            UICommonlyFragmentPanel ucp = UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonlyFragmentPanel") as UICommonlyFragmentPanel;
            RewardData rd = new RewardData();
            rd.rewardId = growTmp.materialID1;
            rd.rewardKind = growTmp.materialType1;
            rd.rewardCount = growTmp.material1;
            ucp.SetData(rd);
        }
    }

    public void OnMaterialItemClicked(UIIconCtrl ctrl)
    {
        // Forwards the clicked icon's stored user data unchanged as the panel arguments.
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ctrl.userDataArray);
    }

    // click the button to directly open the material origin panel
    public void OnGetFragmentBtnClicked()
    {
        // Uses the template cached by the last SetData, while OnCommonlyFragmentClick recomputes
        // it.
        if (heroGrowupTmpl != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", heroGrowupTmpl.materialID1, heroGrowupTmpl.materialType1);
        }
    }

    public void OnHeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Reacts only when a next template was cached and the upgraded hero's key matches the hero
        // shown. Old and new data are passed in the order HeroUpgradeSucessPanel._OnOpen reads
        // them.
        if (heroGrowupTmpl != null && heroData.heroServerData.key == oldData.key)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/HeroUpgradeSuccessPanel", oldData, newData);
        }
    }
}
