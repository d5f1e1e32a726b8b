/*
 * Fills one hero grid cell from HeroData and lays out the level label and marks in a row after the
 * name's rendered width. The level-up mark and red points are decided here. The static
 * isChooseHero switches every cell into a pick-for-formation mode, which OnChooseBtnClicked
 * handles.
 */
using UnityEngine;

public class HeroListItemCtrl : UISuperGridItemCtrl
{
    public HeroData data;

    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel powerValue;
    public GameObject inPVPMark;
    public GameObject canLevelUpMark;
    public GameObject newPurpleRedpoint;
    public GameObject chooseBtn;

    /// <summary>
    /// Static, so it applies to all cells at once until it is reset.
    /// </summary>
    public static bool isChooseHero = false; //更换阵型里的选英雄面板，要求选英雄面板里点击英雄不跳转

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        data = (HeroData)_data.mDataBase;

        UIRedPointHeroEquip heroEquipRedpoint = gameObject.GetComponent<UIRedPointHeroEquip>();

        HeroTemplateVO temp = data.heroTmpl;
        if (temp == null)
        {
            return;
        }

        labelLevel.text = "LV." + data.heroServerData.lv;
        if (data.heroServerData.stepLv > 0)
            labelName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "+" + data.heroServerData.stepLv + "[-]";
        else
            labelName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "[-]";
        powerValue.text = data.heroServerData.fightPower.ToString();
        portrait.SetPortrait(temp, data.heroServerData.traitLv);

        // The mark is on when the hero's key is found in the arena formation.
        inPVPMark.SetActive(ArenaDataCenter.IsHeroInFormation(data.heroServerData.key)==null?false:true);

        // Runs before the red points, because a visible purple red point later hides this mark.
        RefreshLevelUpMark();
        float nameLabelPosX = labelName.transform.localPosition.x;
        Vector3 levelPos = labelLevel.transform.localPosition;

        // The level label starts 10 px after the name's measured width, the level-up mark 5 px
        // after the level label, and the purple red point 25 px past that.
        nameLabelPosX = nameLabelPosX + labelName.localSize.x + 10;
        levelPos.x = nameLabelPosX;
        labelLevel.transform.localPosition = levelPos;

        levelPos = canLevelUpMark.transform.localPosition;
        nameLabelPosX = nameLabelPosX + labelLevel.localSize.x + 5;
        levelPos.x = nameLabelPosX;
        canLevelUpMark.transform.localPosition = levelPos;


        if (heroEquipRedpoint != null)
        {
            // Red points read the last data dispatched for their type instead of waiting for the
            // next event.
            object[] equipData = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip.ToString());
            heroEquipRedpoint.HandleRedPoint(equipData);
        }

        UIRedPointPurpleHero purpleRedpoint = gameObject.GetComponent<UIRedPointPurpleHero>();
        if (purpleRedpoint != null)
        {
            object[] purpleData = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.HeroHasNewPurple.ToString());
            purpleRedpoint.HandleRedPoint(purpleData);
        }

        if (newPurpleRedpoint.activeInHierarchy)
        {
            levelPos = newPurpleRedpoint.transform.localPosition;
            levelPos.x = nameLabelPosX + 25;
            newPurpleRedpoint.transform.localPosition = levelPos;
            canLevelUpMark.SetActive(false);
        }

        chooseBtn.SetActive(isChooseHero);
    }

    public void RefreshLevelUpMark()
    {
        if (data != null)
        {
            // Shown while the hero's level is below the role level.
            canLevelUpMark.SetActive(data.heroServerData.lv < RoleDataCenter.roleInfoData.roleInfoBean.lv);
        }
    }
    public void OnChooseBtnClicked()
    {
        // Outside choose mode the button does nothing.
        if (!isChooseHero)
            return;

        // Adds the hero to the formation, then closes the choose panel.
        FormationPanel.instance.lineUpCtrl.UpHero(data);
        UIPanelManagerLocal.instance.ClosePanel("City/ChooseHeroToFormationPanel", false);
    }
}
