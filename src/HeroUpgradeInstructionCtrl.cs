/*
 * Fills one list cell describing a hero upgrade step, which is either a skill unlock or an
 * attribute growth, in one of three lock states. SetInfo reads a HeroUpgradeInstruction from the
 * grid item data, shows the group matching its status, and writes localized title and description
 * text. It then stacks the title, description background and description label downward from y 0.
 * The resulting height goes to cellHeight and to the BoxCollider, so the grid spacing and touch
 * area follow the description length. GetSkillId maps a skill unlock sign to one of the hero's
 * skill ids.
 */
using UnityEngine;


/// <summary>
/// Data record for one cell; status values 0, 1 and 2 select the locked, unlocking and unlocked
/// layouts in HeroUpgradeInstructionCtrl.
/// </summary>
public class HeroUpgradeInstruction {
    public int skillId;
	public string text;
    public HeroTemplateVO heroTmpl;
    public GrowupskillTemplateVO growupTmpl;
    public int status;	//Id_HeroSystem_LockState 0尚未解锁,  1解锁中，已选择属性和技能，但是升星条件尚未达成  2已解锁
}

public class HeroUpgradeInstructionCtrl : UISuperGridItemCtrl {
    public UILabel labelLockedTitle1;
    public UILabel labelLockedTitle2;
    public UILabel labelLockedDesc;
    public Transform lockedTitleGroup;
    public UISprite lockedDescBg;

    public UILabel labelUnlokingTitle1;
    public UILabel labelUnlokingTitle2;
    public UILabel labelUnlokingDesc;
    public Transform unlockingTitleGroup;
    public UISprite unlockingDescBg;

    public UILabel labelUnlockedTitle1;
    public UILabel labelUnlockedTitle2;
    public UILabel labelUnlockedDesc;
    public Transform unlockedTitleGroup;
    public UISprite unlockedDescBg;

    public GameObject lockedGrup;
    public GameObject unlockingGrup;
    public GameObject unlockedGroup;

    public int titleHeight;    //标题高度
    public int descTopMargin;  //描述上的间距
    public int descBottomMargin; //描述下的间距
    public int titleDescGap;   //标题与描述的间距
    public int itemGap;        //物品之间的间距

    /// <summary>
    /// Fetched on the first SetInfo call and resized on every call.
    /// </summary>
    private BoxCollider myCollider;

    public override void SetInfo(UISuperGridItemInfo data) {
        if (myCollider == null) {
            myCollider = gameObject.GetComponent<BoxCollider>();
        }

        // Both templates are required; when either is missing the error is logged and the cell
        // keeps whatever it showed before.
        var da = data.mDataBase as HeroUpgradeInstruction;
        if (da.heroTmpl == null || da.growupTmpl == null) {
            Debug.LogError("heroTemlate or growupTemlate is null");
            return;
        }

        unlockedGroup.SetActive(da.status == 2);
        lockedGrup.SetActive(da.status == 0);
        unlockingGrup.SetActive(da.status == 1);

        UILabel labelDesc = null, labelTitle1 = null, labelTitle2 = null;
        Transform titleGroup = null;
        UISprite descBg = null;

        // Each status has its own labels, title group and background; the locals let the rest of
        // the method work on whichever set is active.
        if (da.status == 0) {
            labelDesc = labelLockedDesc; labelTitle1 = labelLockedTitle1;
            labelTitle2 = labelLockedTitle2;
            titleGroup = lockedTitleGroup;
            descBg = lockedDescBg;
        }
        else if (da.status == 1) {
            labelDesc = labelUnlokingDesc; labelTitle1 = labelUnlokingTitle1;
            labelTitle2 = labelUnlokingTitle2;
            titleGroup = unlockingTitleGroup;
            descBg = unlockingDescBg;
        }
        else if (da.status == 2) {
            labelDesc = labelUnlockedDesc; labelTitle1 = labelUnlockedTitle1;
            labelTitle2 = labelUnlockedTitle2;
            titleGroup = unlockedTitleGroup;
            descBg = unlockedDescBg;
        }

        // A positive unlockSkill means this step unlocks a skill; zero or below means an attribute
        // growth step.
        if (da.growupTmpl.unlockSkill > 0) {  //技能
            int skillId = GetSkillId(da.heroTmpl, da.growupTmpl.unlockSkill);
            string skillName = string.Empty;              
            string skillDesc = string.Empty;

            var skillTmpl = SkillTemplateVODataCenter.GetTemplateVO(skillId, false);
            if (skillTmpl != null) {
                skillName = StormLocalization.Get(skillTmpl.nameId);   
                skillDesc = StormLocalization.Get(skillTmpl.descId);   
            }


            if (labelTitle2 != null) {
                // Signs below 10 (1 to 4 in GetSkillId) get the PVE title, and higher ones (11 to
                // 13) get the PVP title.
                labelTitle2.text = (da.growupTmpl.unlockSkill < 10) ? StormLocalization.Get("HeroSkillPve") : StormLocalization.Get("HeroSkillPvp"); 
            }

            if (da.status != 1) {
                labelTitle1.text = string.Format("[{0}]", skillName);
            }
            else {
                // While unlocking, the skill name is inserted into a localized format string
                // instead of being shown in brackets.
                labelTitle1.text = string.Format(StormLocalization.Get("Id_HeroSystem_UnlockingSkill"), skillName);
            }

            // Until the step is fully unlocked, the upgrade condition text is shown on a line
            // above the skill description.
            if (da.status != 2) {
                skillDesc = string.Format("{0}\n{1}", StormLocalization.Get(da.growupTmpl.risingStar), skillDesc);
            }

            labelDesc.text = skillDesc;
        }
        else {  //属性
            if (da.status == 1) {
                labelTitle1.text = StormLocalization.Get("Id_HeroSystem_SelectUpgradeAttrGrow");
            }
            else {
                labelTitle1.text = StormLocalization.Get("Id_HeroSystem_UpgradeAttrGrow");
            }

            if (labelTitle2 != null) {
                labelTitle2.text = string.Empty;
            }

            if (da.status != 2) {
                labelDesc.text = string.Format("{0}\n{1}", StormLocalization.Get(da.growupTmpl.risingStar), StormLocalization.Get(da.growupTmpl.prompt));
            }
            else {
                labelDesc.text = StormLocalization.Get(da.growupTmpl.prompt);
            }
        }

        // Read after the text is set, so the label's measured height matches the new description.
        float descH = labelDesc.localSize.y;

        //位置计算
        float tempPosY = 0;
        var tmp = titleGroup.localPosition;
        tmp.y = tempPosY;
        titleGroup.localPosition = tmp;
        // Example: with titleHeight 30, titleDescGap 10, descH 40, descTopMargin 8,
        // descBottomMargin 8 and itemGap 12, the title goes at 0, the background at -40 with
        // height 56 and the label at -48, giving a cellHeight of 108.
        tempPosY = tempPosY - titleHeight - titleDescGap;

        tmp = descBg.transform.localPosition;
        tmp.y = tempPosY;
        descBg.transform.localPosition = tmp;
        descBg.height = (int)(descH + descTopMargin + descBottomMargin);
        tempPosY -= descTopMargin;

        tmp = labelDesc.transform.localPosition;
        tmp.y = tempPosY;
        labelDesc.transform.localPosition = tmp;

        //高度
        cellHeight = descH + descTopMargin + descBottomMargin + titleDescGap + titleHeight + itemGap;

        //collider 
        tmp = myCollider.size;
        // The collider takes the full cell height and its center sits half that height below 0, so
        // it spans from the top of the title to the end of the item gap; in the example above the
        // center is at -54.
        tmp.y = cellHeight;
        myCollider.size = tmp;

        tmp = myCollider.center;
        tmp.y = -cellHeight * 0.5f;
        myCollider.center = tmp;
    }

    /// <summary>
    /// Returns 0 for any sign other than 1 to 4 and 11 to 13. The hero's skill template is looked
    /// up by heroID on every call.
    /// </summary>
    public static int GetSkillId(HeroTemplateVO heroTemp, int skillOpenSign) {

        var tmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroTemp.heroID, true);
        switch (skillOpenSign) {
            case 1://天赋技能（普攻）
                return tmpl.skill1;
            case 2://技能1
                return tmpl.skill2;
            case 3://技能2
                return tmpl.skill3;
            case 4://技能3
                return tmpl.skill4;
            case 11://PVP技能1
                return tmpl.skillPVP1;
            case 12://PVP技能2
                return tmpl.skillPVP2;
            case 13://PVP技能3
                return tmpl.skillPVP3;
        }

        return 0;
    }
}
