/*
 * Shows a recruit result. It is opened with a GC_Hero_Recruit_Msg and, optionally, a flag telling
 * whether it came from recruiting. Whole heroes from the result are recorded in HeroDataCenter,
 * and then showItemCtrl plays the reveal with both button groups hidden. When the reveal ends,
 * OnShowResultResultFinished shows the right buttons, the guaranteed-hero hint and the again
 * label. It can also raise a guide event and open the fate panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitResultPanel : UIPanelCtrlBase
{
    public UIRecruitResultShowItemCtrl showItemCtrl;
    public GameObject btnGroup;
    public GameObject btnGroupOnlyOk;
    public UILabel againLabel;
    public UILabel getPurpleHero;

    public static List<int> recruitHeroIdList = new List<int>();
    private bool isOpenForRecruit;

    protected override void _OnOpen(params object[] obj)
    {
        // Without a message, the panel logs an error and keeps its previous state.
        if (obj.Length == 0)
        {
            Debug.LogError("There is no GC_Hero_Recruit_Msg");
            return;
        }

        if (obj.Length > 1)
        {
            // A second argument must be a bool; without one, the panel counts as opened for
            // recruiting.
            isOpenForRecruit = (bool)obj[1];
        }
        else
        {
            isOpenForRecruit = true;
        }

        GC_Hero_Recruit_Msg showData = (GC_Hero_Recruit_Msg)obj[0];

        // The list is cleared on each open, so it holds only whole heroes from this result;
        // fragments are never added.
        HeroDataCenter.newGetHeroList.Clear();

        foreach (RecruitHeroInfo info in showData.recruitHeroList)
        {
            int heroId = info.heroId;

            if (RecruitDataCenter.IsHero(info.isFragment))
            {
                HeroDataCenter.newGetHeroList.Add(heroId);

                // When several heroes have a harem template, the last one in the list is kept.
                if (HaremTemplateVODataCenter.GetTemplateVO(heroId, false) != null)
                {
                    LevelManagerCity.newHaremHeroId = heroId;
                }
            }
        }

        btnGroup.SetActive(false);
        btnGroupOnlyOk.SetActive(false);
        showItemCtrl.Show(showData.recruitHeroList, OnShowResultResultFinished);
    }

    protected override void _OnClose()
    {
        showItemCtrl.Hide();

        DisplayModelManager.Release();
    }

    public void OnAgainBtnClick()
    {
        // This repeats the id of the last pull.
        RecruitDataCenter.PlayRecruit(RecruitDataCenter.curPlayRecruitID);
    }

    public void OnShowResultResultFinished()
    {
        // Exactly one of the two button groups is shown.
        btnGroup.SetActive(true && isOpenForRecruit);
        btnGroupOnlyOk.SetActive(true && !isOpenForRecruit);

        int recruitType = RecruitDataCenter.curPlayRecruitID;
        RecruitInfo info = RecruitDataCenter.GetRecruitInfo(recruitType);
        // Without recruit info, the buttons are shown but the hint and again label keep their old
        // text.
        if (info == null)
        {
            return;
        }

        if (info.recruitInfoId > 0)
        {
            RecruitycleTemplateVO recruitycleTemplateVO = RecruitycleTemplateVODataCenter.GetTemplateVO(info.recruitInfoId);
            if (recruitycleTemplateVO != null)
            {
                getPurpleHero.text = StormLocalization.Get(recruitycleTemplateVO.willBe);
            }
        }
        else
        {
            getPurpleHero.text = string.Empty;
        }

        // The four single-pull types get the continue-one label; any other type gets continue-ten.
        if (recruitType == (int)EmPubRecruit.Junior ||recruitType == (int)EmPubRecruit.Senior||recruitType == (int)EmPubRecruit.Top ||recruitType == (int)EmPubRecruit.Horse)
        {
            againLabel.text = StormLocalization.Get("Recruit_button_ContinueOne");
        }
        else
        {
            againLabel.text = StormLocalization.Get("Recruit_button_ContinueTen");
        }
        
        // The guide event is raised only when pubSpecialCount is 2 and the pull was neither kind
        // of junior recruit.
        if (recruitType != (int)EmPubRecruit.Junior && recruitType != (int)EmPubRecruit.JuniorTen && RecruitDataCenter.recruitData.pubSpecialCount == 2)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 44);
        }

        // The fate panel opens whenever the list exists, even when it is empty.
        if(HeroDataCenter.newEnabledFateList!=null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/UIFateTriggerPanel");
        }
    }
}
