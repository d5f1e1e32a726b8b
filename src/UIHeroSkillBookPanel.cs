
/// <summary>
/// Builds the skill book for the hero passed as the first open argument. It takes up to four PVE
/// and three PVP skills from the hero's skill template, turns each into a HeroSkillInfo and appends
/// them to skillInfoList in that order. Whether a PVE skill is active comes from the trait level
/// found in the growup template. PVP activation and trigger text come from that template's PVP
/// fields. The finished list is handed to the collapsible list control as both the item count and
/// the item data, and the scroll view position is then reset.
/// </summary>
public class UIHeroSkillBookPanel : UIPanelCtrlBase
{
    public UIScrollView infoScrollView;
    public UICollapsibleListCtrl listCtrl;

    private HeroData heroData;
    private System.Collections.Generic.List<HeroSkillInfo> skillInfoList;

    private bool IsItemDataEquel(object leftObj, object rightObj)
    {
        return true;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // With no arguments, or with a null hero, nothing is built.
        if (obj.Length == 0)
            return;

        heroData = (HeroData)obj[0];
        if (heroData == null)
            return;

        Init();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    private void Init()
    {
        skillInfoList = new System.Collections.Generic.List<HeroSkillInfo>();

        int traitLv = 1;
        // The growup template key is heroID * 100 plus the trait level; for example hero 1005 at
        // trait level 2 gives 100502.
        GrowupskillTemplateVO growupTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID * 100 + (int)heroData.heroServerData.traitLv, true);
        if (growupTmpl != null)
        {
            // Reads the last character of skillOpen as a digit. A string ending in '3' gives
            // traitLv 3, so PVE skills 1 to 3 show as active and skill 4 shows its open condition.
            traitLv = growupTmpl.skillOpen[growupTmpl.skillOpen.Length - 1] - '0';
        }
        // Any value below 1 falls back to 1, so the first PVE skill always counts as active.
        if (traitLv <= 0)
            traitLv = 1;

        // Skill ids of 0 or less mean an empty slot, and no row is added for them.
        HeroSkillTemplateVO skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID, true);

        //pve
        if (skillTmpl.skill1 > 0)
            SetPVESkill(1, skillTmpl.skill1, traitLv >= 1);

        if (skillTmpl.skill2 > 0)
            SetPVESkill(2, skillTmpl.skill2, traitLv >= 2);

        if (skillTmpl.skill3 > 0)
            SetPVESkill(3, skillTmpl.skill3, traitLv >= 3);

        if (skillTmpl.skill4 > 0)
            SetPVESkill(4, skillTmpl.skill4, traitLv >= 4);

        //pvp
        if (skillTmpl.skillPVP1 > 0)
            SetPVPSkill(1, skillTmpl.skillPVP1, growupTmpl,(int)heroData.heroTmpl.pvpAnger);

        if (skillTmpl.skillPVP2 > 0)
            SetPVPSkill(2, skillTmpl.skillPVP2, growupTmpl, (int)heroData.heroTmpl.pvpAnger);

        if (skillTmpl.skillPVP3 > 0)
            SetPVPSkill(3, skillTmpl.skillPVP3, growupTmpl, (int)heroData.heroTmpl.pvpAnger);
        
        // The list is passed as user data; each UIHeroSkillItemDetail casts it back and takes the
        // entry at its own index.
        listCtrl.Set(skillInfoList.Count, skillInfoList, -1, false, true);

        infoScrollView.ResetPosition();
    }

    private void SetPVESkill(int skillOrder, int skillID, bool isEnabled)
    {
        HeroSkillInfo skillInfo = new HeroSkillInfo();

        SkillTemplateVO tmpl = SkillTemplateVODataCenter.GetTemplateVO(skillID, true);

        skillInfo.iconID = tmpl.iconId;
        skillInfo.skillName = StormLocalization.Get(tmpl.nameId);
        skillInfo.skillDesc = StormLocalization.Get(tmpl.descId);
        skillInfo.skillTypeDesc = StormLocalization.Get("HeroSkillPve");

        // Divided by 1000 and shown with one decimal, so 2500 becomes 2.5.
        skillInfo.cooldown = (tmpl.cooldown / 1000f).ToString("f1");
        skillInfo.consume = ((int)StaticDataCenter.GetMana(tmpl.consume)).ToString();

        if (isEnabled)
            skillInfo.openCondition = "[5eff19]" + StormLocalization.Get("HeroSkillBookActive");
        else
            skillInfo.openCondition = "[ff1f00]" + StormLocalization.Get("HeroSkillOpenConditionPve" + skillOrder);

        skillInfoList.Add(skillInfo);
    }

    private void SetPVPSkill(int skillOrder, int skillID, GrowupskillTemplateVO growupTmpl, int pvpAnger)
    {
        HeroSkillInfo skillInfo = new HeroSkillInfo();

        SkillTemplateVO tmpl = SkillTemplateVODataCenter.GetTemplateVO(skillID, true);

        skillInfo.iconID = tmpl.iconId;
        skillInfo.skillName = StormLocalization.Get(tmpl.nameId);
        skillInfo.skillDesc = StormLocalization.Get(tmpl.descId);
        skillInfo.skillTypeDesc = StormLocalization.Get("HeroSkillPvp");

        // PVP skills leave cooldown and consume null, so the item hides those rows.
        skillInfo.cooldown = null;
        skillInfo.consume = null;

        bool skillOpen = true;
        int triggerValue = 0;

        // Skill 1 is always open and shows the hero's PVP anger as its trigger. Skills 2 and 3
        // take their open flag and trigger value from the growup template. The value is divided by
        // 100 with integer division, so 2550 shows as 25%. Without a growup template they stay
        // open and have no trigger text.
        if (skillOrder == 1)
        {
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTriggerAnger");
            skillInfo.skillTrigger = pvpAnger.ToString();
        }
        if (skillOrder == 2 && growupTmpl != null)
        {
            skillOpen = growupTmpl.skillPVP1 == 1;
            triggerValue = growupTmpl.trigger1;
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTrigger");
            skillInfo.skillTrigger = string.Format("{0}%", triggerValue / 100);
        }
        if (skillOrder == 3 && growupTmpl != null)
        {
            skillOpen = growupTmpl.skillPVP2 == 1;
            triggerValue = growupTmpl.trigger2;
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTrigger");
            skillInfo.skillTrigger = string.Format("{0}%", triggerValue / 100);
        }

        if (skillOpen)
            skillInfo.openCondition = "[5eff19]" + StormLocalization.Get("HeroSkillBookActive");
        else
            skillInfo.openCondition = "[ff1f00]" + StormLocalization.Get("HeroSkillOpenConditionPvp" + skillOrder);

        skillInfoList.Add(skillInfo);
    }

    private void OnClick()
    {
        CloseClick();
    }
}
