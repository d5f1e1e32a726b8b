/*
 * Fills one collapsible skill row from a HeroSkillInfo and lays out its description block below
 * the stat rows. The resulting height is reported to the list through contentHeight.
 */
using UnityEngine;

public class UIHeroSkillItemDetail : UICollapsibleListItemCtrlBase
{
    public HeroSkillInfo heroSkillInfo;
    public UILabel nameLabel;
    public UIImageCtrl iconImage;
    public UILabel pvppve;
    public UILabel cooldownTime;
    public UILabel consumelabel;
    public UILabel openCondition;

    public UILabel descTitle;
    public UILabel descLabel;

    public UILabel skillTriggerLabel;
    public UILabel skillTriggerTitle;

    public UISprite contenBg;
    public float contentGap;

    //==================================================

    public override void SetData(int itemIndex, object userData)
    {
        if (userData == null)
            return;

        System.Collections.Generic.List<HeroSkillInfo> allSkillInfo = (System.Collections.Generic.List<HeroSkillInfo>)userData;
        // userData is the whole skill list from the skill book panel, and the item picks its entry
        // by index.
        heroSkillInfo = allSkillInfo[itemIndex];
        SetData(heroSkillInfo);
    }

    public void SetData(HeroSkillInfo skillInfo)
    {
        if (skillInfo == null)
            return;

        iconImage.SetImage(skillInfo.iconID);
        nameLabel.text = skillInfo.skillName;
        pvppve.text = skillInfo.skillTypeDesc;
        openCondition.text = skillInfo.openCondition;

        
        // Rows whose value is null are hidden. If any of cooldown, consume or trigger is shown,
        // the description block moves down by one row.
        bool skillTriggerVisiable = false;

        string str = skillInfo.cooldown;
        cooldownTime.gameObject.SetActive(str != null);
        if (str != null)
        {
            cooldownTime.text = str;
            skillTriggerVisiable = true;
        }

        str = skillInfo.consume;
        consumelabel.gameObject.SetActive(str != null);
        if (str != null)
        {
            consumelabel.text = str;
            skillTriggerVisiable = true;
        }

        str = skillInfo.skillTrigger;
        skillTriggerLabel.gameObject.SetActive(str != null);
        if (str != null)
        {
            skillTriggerLabel.text = str;
            skillTriggerTitle.text = skillInfo.skillTriggerTitle;
            skillTriggerVisiable = true;
        }

        descLabel.text = skillInfo.skillDesc;

        Vector3 curStartLocalPos;

        // Layout runs downward from the cooldown row's y. Example: cooldown at y -20, row height
        // 24, gap 10 and one row visible puts the title at -54. Title height 24 puts the
        // description at -88, and a 60-high description ends at -158, so the background height
        // becomes 158.
        float startHeight = cooldownTime.transform.localPosition.y;
        if (skillTriggerVisiable)
            startHeight -= cooldownTime.height + contentGap;
        
        //descTitle
        curStartLocalPos = descTitle.transform.localPosition;
        curStartLocalPos.y = startHeight;
        descTitle.transform.localPosition = curStartLocalPos;

        //contentGap title<->content
        startHeight -= descTitle.height + contentGap;

        curStartLocalPos = descLabel.transform.localPosition;
        curStartLocalPos.y = startHeight;
        descLabel.transform.localPosition = curStartLocalPos;

        startHeight -=  contentGap + descLabel.localSize.y;


        // The background height is the negated final y, so the layout has to end below zero.
        contenBg.height = -(int)startHeight;
        contentHeight = contenBg.height;
    }
}
