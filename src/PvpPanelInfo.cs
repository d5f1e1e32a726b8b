/*
 * One side of the PvP HUD. InitPlayerInfo lays out one item per hero in a vertical list, cloning
 * the first item when there are more heroes than items. InitHero and SetHeroInfo drive the
 * portrait, HP bar and MP bar for the fighting hero. hasSkill, set in InitHero, decides whether
 * later MP updates reach the MP bar. The combo display is created on first use.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanelInfo : MonoBehaviour
{
    public const int HERO_GRID_HEIGHT = 100;

    public List<PvpheroItemCtrl> heroCtrlList = new List<PvpheroItemCtrl>();
    public HeroPortraitCtrl heroPortraitCtrl;
    public PvPHpSlider hpSlider;
    public PvpMpSlider mpSlider;

    public GameObject comoObj;
    public UILabel comoNum;

    public UILabel labelNoSkillTip;
    private bool hasSkill;

    public PvpPanelSkill pvpPanelSkill;
    public PvpPanelGodBeast pvpPanelGodBeast;
    public PvpHeroListEffect heroListEffect;

    public UIGrid heroGrid;

    private BattleBehaviorCombo comboBehavior;

    public void InitPlayerInfo(PvpPlayerInfo pvpPlayerInfo)
    {
        List<HeroBean> heroBeanList = pvpPlayerInfo.heroBeanList;
        heroListEffect.Init();

        // Items are placed HERO_GRID_HEIGHT apart going down, e.g. the third item at y = -200.
        for (int i = 0; i < heroCtrlList.Count; i++ )
        {
            heroCtrlList[i].transform.localPosition = Vector3.down * HERO_GRID_HEIGHT * i;
            heroCtrlList[i].name = "PvpheroItemCtrl " + (i + 1);
        }

        for (int i = heroCtrlList.Count; i < heroBeanList.Count; i++)
        {
            // Cloning needs at least one item in the list as a template; e.g. with 2 items and 4
            // heroes, clones are placed at y = -200 and -300.
            PvpheroItemCtrl itemCtrl = (PvpheroItemCtrl)Instantiate(heroCtrlList[0]);
            itemCtrl.transform.parent = heroGrid.transform;
            itemCtrl.transform.localScale = Vector3.one;
            itemCtrl.transform.localPosition = Vector3.down * HERO_GRID_HEIGHT * i;
            itemCtrl.name = "PvpheroItemCtrl " + (i + 1);
            heroCtrlList.Add(itemCtrl);
        }

        for (int i = 0; i < heroBeanList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(true);
            heroCtrlList[i].SetInfo(heroBeanList[i].heroId, heroBeanList[i].traitLv);
        }

        // Surplus items are hidden rather than destroyed, so later calls can reuse them.
        for (int i = heroBeanList.Count; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }

        gameObject.SetActive(true);
    }

    public void InitHero(string roleName, long maxHp, int traitLv, int fightCap, int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp)
    {
        // With a null template nothing changes, including hasSkill.
        if (heroVO != null)
        {
            hasSkill = skillNum > 0;

            labelNoSkillTip.gameObject.SetActive(!hasSkill);
            heroPortraitCtrl.SetPortrait(heroVO, traitLv, (long)fightCap, 0);
            hpSlider.InitHp(maxHp);
            // MP is set without animation so the bar starts at the hero's current value.
            mpSlider.SetValue(curMp, true);

            comoObj.SetActive(false);
        }
    }

    public void ClearHeroList()
    {
        for (int i = 0; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }
    }

    public void ChangeHeroBuff(List<int> buffList)
    {
    }

    public void ClearOneHeroIcon(int heroIndex)
    {
        if (heroCtrlList.Count > heroIndex)
        {
            heroCtrlList[heroIndex].HeroDie();
        }
    }

    public void SetHeroInfo(long curHp, long maxHp, int curMp)
    {
        if (curHp < 0)
        {
            curHp = 0;
        }

        // For heroes without skills, the MP bar stays where InitHero left it.
        if (hasSkill)
        {
            mpSlider.SetValue(curMp);
        }

        hpSlider.SetHp(maxHp, curHp);
    }

    public void SetHeroKillCombo(bool isMe, int combo)
    {
        if (isMe && combo > 0)
        {
            if (comboBehavior == null)
            {
                // The combo behaviour is added once and reused.
                comboBehavior = comoObj.AddComponent<BattleBehaviorCombo>();
            }
            comoNum.text = combo.ToString();
            comboBehavior.Init(comoNum);
        }
        else
        {
            // A zero combo, or isMe false, hides the combo display.
            comoObj.SetActive(false);
        }
    }
}
