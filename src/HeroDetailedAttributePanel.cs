/*
 * Shows a read-only stat sheet for a hero: portrait, level, name, power, four combat stats,
 * quality border, 3D model and fate names colored by whether each fate is active. Opening accepts
 * either a HeroData or a ClubHeroHelpInfo, and only the club path fills the equipment slots, from
 * the slot list that comes with it. The static instance is set on open and cleared on close, where
 * the displayed model is also released.
 */
using System.Collections.Generic;


using UnityEngine;

public class HeroDetailedAttributePanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel labelPower;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public UITextureCtrl bigBorder;
    public EquipSlotCtrl[] equipSlotArray;
    public UILabel[] fateNameArray;

    public Color fateActivatedColor;
    public Color fateInactiveColor;

    public static HeroDetailedAttributePanel instance = null;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        // A HeroData argument is shown directly; anything else is taken as a ClubHeroHelpInfo
        // whose template is looked up by heroId.
        HeroData hero = obj[0] as HeroData;
        if (hero != null)
        {
            InitUI(hero.heroTmpl, hero.heroServerData);
        }
        else
        {
            ClubHeroHelpInfo clubHero = obj[0] as ClubHeroHelpInfo;
            HeroTemplateVO heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)clubHero.heroDetailed.heroId);
            InitUI(heroTemp, clubHero.heroDetailed);
            InitEquipmentOrnament(clubHero.heroEquipInfoList);
        }
    }

    protected override void _OnClose()
    {
        DisplayModelManager.Release();
        instance = null;
    }

    public void InitUI(HeroTemplateVO heroTemp,HeroAttributeBean heroAttBean)
    {
        if (heroTemp == null || heroAttBean == null)
        {
            Debug.LogError("InitUI  HeroTemplateVO="+ heroTemp +" HeroAttributeBean="+ heroAttBean);
            return;
        }
        portrait.SetPortrait(heroTemp, (int)heroAttBean.traitLv, 0);
        labelLevel.text = "Lv." + heroAttBean.lv.ToString();
        labelName.text = MUtils.GetHeroQualityColor(heroTemp.grade) + StormLocalization.Get(heroTemp.nameType) + "[-]";
        labelPower.text = heroAttBean.fightPower.ToString();
        DisplayModelManager.ShowModel(heroTemp.model,false);
        labelHealthy.text = heroAttBean.hp.ToString();
        labelAttack.text = heroAttBean.attack.ToString();
        labelPhyDef.text = heroAttBean.armor.ToString();
        labelMagDef.text = heroAttBean.magicResistance.ToString();

        // The border lookup gets a special-variant flag only when grade is 3 and reincarnation is
        // 1.
        bigBorder.SetTexture(MUtils.GetHeroBigQualityBorderID(heroTemp.grade, heroTemp.grade == 3 && heroTemp.reincarnation == 1));

        //羁绊信息

        string[] activatedFateIdList = heroAttBean.finishFateIds.Split(',');

        // Fate ids come from storyID separated by '|', and an empty value or "0" means no fates.
        // Active ids come from finishFateIds separated by commas and are matched as exact strings.
        string[] fateIdList = new string[0];
        string storyIds = heroTemp.storyID;
        if (storyIds != string.Empty && storyIds != "0")
        {
            fateIdList = storyIds.Split('|');
        }

        for (int i = 0; i < fateIdList.Length; i++)
        {
            int id = 0;
            // When the template lookup returns null, the loop skips this label and leaves its
            // earlier text and color.
            int.TryParse(fateIdList[i], out id);
            StoryTemplateVO storyTempVo = StoryTemplateVODataCenter.GetTemplateVO(id);
            if (storyTempVo == null)
            {
                continue;
            }
            // Label index equals fate position. Example: storyID "101|102" with finishFateIds
            // "102" shows label 0 in the inactive color, label 1 in the active color, and blanks
            // every later label.
            fateNameArray[i].text = StormLocalization.Get(storyTempVo.storyNameID);

            if (IsFateActivityed(fateIdList[i], activatedFateIdList))
            {
                fateNameArray[i].color = fateActivatedColor;
            }
            else
            {
                fateNameArray[i].color = fateInactiveColor;
            }
        }

        for (int i = fateIdList.Length; i < fateNameArray.Length; i++)
        {
            fateNameArray[i].text = string.Empty;
        }
    }

    /// <summary>
    /// Linear search with exact string equality, so " 102" would not match "102".
    /// </summary>
    bool IsFateActivityed(string fateId, string[] activatedFateIdList)
    {
        for (int i = 0; i < activatedFateIdList.Length; i++)
        {
            if (fateId.Equals(activatedFateIdList[i]))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Type 1 entries use equipment templates and type 2 use ornament templates. The template's
    /// equipType (1 to 6) picks slot index equipType - 1; other types are logged and skipped.
    /// </summary>
    public void InitEquipmentOrnament(List<HeroEquipInfo> heroEquipInfoList)
    {
        // One flag per slot, so slots that got no entry can be cleared afterwards.
        bool[] slotAssignArray = new bool[6];
        int type;
        foreach (HeroEquipInfo heroEquipInfo in heroEquipInfoList)
        {
            if (heroEquipInfo.type == 1)
            {
                EquipTemplateVO equipTempVo = EquipTemplateVODataCenter.GetTemplateVO(heroEquipInfo.templateId);
                type = equipTempVo.equipType;
                equipSlotArray[type - 1].SetEquipWithClubInfo(heroEquipInfo, type);
            }
            else if (heroEquipInfo.type == 2)
            {
                OrnamentsTemplateVO ornamentTempVo = OrnamentsTemplateVODataCenter.GetTemplateVO(heroEquipInfo.templateId);
                type = ornamentTempVo.equipType;
                equipSlotArray[type - 1].SetEquipWithClubInfo(heroEquipInfo, type);
            }
            else
            {
                Debug.LogError("InitEquipmentOrnament has wrong type=" + heroEquipInfo.type);
                continue;
            }

            //装备位是从1-6；而相应装备物件位于数组中的序位则是从0开始——记得转换
            slotAssignArray[type - 1] = true;
        }

        //由于没有在DataSet中实际装备,将相应的格子清空;

        for (int i = 0; i < equipSlotArray.Length; i++)
        {
            // Slots without an entry are cleared with a null server item and their 1-based slot
            // number.
            if (!slotAssignArray[i])
                equipSlotArray[i].SetEquipWithSvrInfo(null, i + 1);
        }
    }
}
