/*
 * Shows a mysterious floor: the boss name, recommended power and three reward slots from the
 * mystical template. It also offers line-up and challenge actions.
 */
using UnityEngine;

public class InfiniteTowerPanelMysteriousFloorPage : MonoBehaviour
{
    public UILabel passCondition;
    public UILabel bossName;
    public UILabel recommendPower;
    public UIIconCtrl[] awardsArray = new UIIconCtrl[3];

    public void SetData(int levelID)
    {
        MysticalTemplateVO mysticalTemplateVO = StaticDataCenter.GetMysticalTemplate(levelID);

        // With no template, an error is logged and every label keeps its previous content.
        if (mysticalTemplateVO == null) {
            Debug.LogError("MysticalTemplateVO id = " + levelID + "is not found");
            return;
        }

        HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(mysticalTemplateVO.heroID);
        // If the hero template is missing, the previous boss name remains.
        if (heroTemplateVO != null)
        {
            bossName.text = StormLocalization.Get(heroTemplateVO.nameType);
        }
       
        recommendPower.text = mysticalTemplateVO.fightingForce.ToString();
        // All three slots are filled whatever their counts, unlike the awards preview, which hides
        // empty slots.
        awardsArray[0].SetInfo(mysticalTemplateVO.rewardID1, mysticalTemplateVO.rewardType1, mysticalTemplateVO.rewardNum1);
        awardsArray[1].SetInfo(mysticalTemplateVO.rewardID2, mysticalTemplateVO.rewardType2, mysticalTemplateVO.rewardNum2);
        awardsArray[2].SetInfo(mysticalTemplateVO.rewardID3, mysticalTemplateVO.rewardType3, mysticalTemplateVO.rewardNum3);
    }

    public void OnCloseBtnClicked()
    {
        gameObject.SetActive(false);
    }

    public void OnEmbattleBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }

    public void OnChallengeBtnClicked()
    {
        InfiniteTowerDataCenter.ChallengeMysteriousFloor();
        // When battle playback is skipped, the page closes right after the challenge request.
        if (Main.pvpSkipPlay)
        {
            OnCloseBtnClicked();
        }
    }
}
