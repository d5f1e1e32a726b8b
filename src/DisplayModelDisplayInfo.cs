/*
 * Holds one ModelDisplayInfo preset for each screen that shows a model, such as the hero panel,
 * formation, pets, recruiting, bosses and the competition top three, each set in the Unity
 * inspector.
 */
using UnityEngine;

public class DisplayModelDisplayInfo : MonoBehaviour
{
    public ModelDisplayInfo heroPanelHeroDisplayInfo;
    public ModelDisplayInfo formationHeroDisplayInfo;
    public ModelDisplayInfo petModelDisplayInfo;
    public ModelDisplayInfo recruitModelDisplayInfo;
    public ModelDisplayInfo worldBossModelDisplayInfo;
    public ModelDisplayInfo limitRecruitHeroDisplayInfo;
    public ModelDisplayInfo monsterModelDisplayInfo;
    public ModelDisplayInfo armyBossModelDisplayInfo;
    public ModelDisplayInfo competitionDisplayInfoTop1;
    public ModelDisplayInfo competitionDisplayInfoTop2;
    public ModelDisplayInfo competitionDisplayInfoTop3;
    public ModelDisplayInfo haremDisplayInfo;
    public ModelDisplayInfo loginLvBuDisplayInfo;

    public DisplayModelDisplayInfo ()
    {
    }
}
