/*
 * Announces a newly obtained harem hero. Opening with a hero id fills in the icon, the name in its
 * quality color, and a list of skill bonuses summed per type. A click hides the panel and starts a
 * two-stage effect driven by Update. First, a point moves from the world origin to a scene
 * building's position over pointMoveTime. Then a button effect plays there for btnEffectTime,
 * after which the panel closes itself. myStatus and timer carry the stage between frames: the
 * timer counts down in the first stage and up in the second.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetNewHaremHeroPanel : UIPanelCtrlBase {
    public GameObject bg;
    public GameObject ctrlRoot;

    public UIImageCtrl iconCtrl;
    public UILabel funcName;
    public UILabel funcDesc;

    enum EmMyEffectStatus
    {
        None,
        MovePoint,
        BtnEffect
    }

    EmMyEffectStatus myStatus;
    public float pointMoveTime = 2;
    public float btnEffectTime = 1;

    public Transform movingPointEffect;
    public Transform newFunctionBtnEffect;

    float timer;

    Vector3 targetPosition;

    protected override void _OnOpen(params object[] obj)
    {
        // obj[0] must be a boxed int hero id; it is cast directly.
        ShowNewFunctionTip((int)obj[0]);
    }

    protected override void _OnClose()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (myStatus)
        {
            case EmMyEffectStatus.None:
                break;
            case EmMyEffectStatus.MovePoint:
                timer -= Time.deltaTime;
                // The lerp factor 1 - timer / pointMoveTime grows from 0 to 1. With pointMoveTime
                // 2 and 0.5 s left, the point is 0.75 of the way to the target.
                movingPointEffect.position = Vector3.Lerp(Vector3.zero, targetPosition, 1 - timer / pointMoveTime);
                if (timer <= 0)
                {
                    movingPointEffect.gameObject.SetActive(false);
                    newFunctionBtnEffect.position = targetPosition;
                    newFunctionBtnEffect.gameObject.SetActive(true);
                    myStatus = EmMyEffectStatus.BtnEffect;
                    // Reset so the button stage counts up from zero.
                    timer = 0;
                }
                break;
            case EmMyEffectStatus.BtnEffect:
                timer += Time.deltaTime;
                if (timer >= btnEffectTime)
                {
                    newFunctionBtnEffect.gameObject.SetActive(false);
                    myStatus = EmMyEffectStatus.None;

                    CloseClick();
                }
                break;
        }
    }

    void ShowNewFunctionTip(int heroID)
    {
        bg.SetActive(true);
        ctrlRoot.SetActive(true);
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        iconCtrl.SetImage(heroTmpl.piture);
        funcName.text = StormLocalization.Get(heroTmpl.nameType);
        funcName.color = MUtils.GetQualityColor(heroTmpl.grade);
        HaremTemplateVO tmpl = HaremTemplateVODataCenter.GetTemplateVO(heroID, true);

        List<int> skillTypeList = new List<int>(5);
        List<int> skillValueList = new List<int>(5);

        // The five template slots fold into one entry per skill type, so a type that repeats shows
        // once with its total.
        BuildSkillType(skillTypeList, skillValueList, tmpl.skillType1, tmpl.skillParameter1);
        BuildSkillType(skillTypeList, skillValueList, tmpl.skillType2, tmpl.skillParameter2);
        BuildSkillType(skillTypeList, skillValueList, tmpl.skillType3, tmpl.skillParameter3);
        BuildSkillType(skillTypeList, skillValueList, tmpl.skillType4, tmpl.skillParameter4);
        BuildSkillType(skillTypeList, skillValueList, tmpl.skillType5, tmpl.skillParameter5);
        string descriptionTxt = string.Empty;
        for (int i = 0; i < skillTypeList.Count; i++)
        {
            // Each entry is two spaces, the attribute name, " +" and the summed value.
            descriptionTxt = descriptionTxt + "  " + HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)skillTypeList[i]) +
                       " +" + skillValueList[i];
        }

        funcDesc.text = descriptionTxt;
    }

    /// <summary>
    /// Keeps the two lists parallel. An existing type adds to its value, and a new type is
    /// appended: types (3, 5, 3) with values (10, 4, 6) give 3 +16 and 5 +4.
    /// </summary>
    void BuildSkillType(List<int> list, List<int> valueList, int skillType, int skillValue)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == skillType)
            {
                valueList[i] += skillValue;
                return;
            }
        }
        list.Add(skillType);
        valueList.Add(skillValue);
    }

    public void OnClick()
    {
        ctrlRoot.SetActive(false);
        bg.SetActive(false);

        // The panel hides on every click, but the effect starts only from the idle state, so
        // repeated clicks do not restart it.
        if (myStatus != EmMyEffectStatus.None) return;
        SceneUIConnector btn = SceneUIPanel.instance.GetBuilding(95);
        timer = pointMoveTime;
        myStatus = EmMyEffectStatus.MovePoint;
        // Starts at the world origin, the same point the lerp in Update starts from.
        movingPointEffect.transform.position = Vector3.zero;
        movingPointEffect.gameObject.SetActive(true);
        targetPosition = btn.transform.position;
    }
}
