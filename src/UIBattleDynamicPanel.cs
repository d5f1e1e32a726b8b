/*
 * Drives the battle overlay: the total-damage tip, a skill-name label that follows its caster for
 * two seconds, countdown markers over enemy spawn entrances, and the tutorial-monster button.
 * spawnList is a pool of markers in which entranceID -1 means free; ShowSpawnEnemy frees them all
 * and then binds one marker to each distinct entrance, cloning the first marker when none is free.
 * Init resets every part and reads LevelManagerBattle for the tutorial button.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIBattleDynamicPanel : MonoBehaviour
{
    public BattleTipSkill battleTipSkill;
    public UIFollowMainCam uiSkillName;
    public UILabel labelSkillName;
    public BattleOperation battleOperation;
    public List<UIMonsterSpawnCtrl> spawnList = new List<UIMonsterSpawnCtrl>();
    public GameObject tutorialMonsterBtn;

    private const float SHOW_SKILL_NAME_DURATION = 2.0f;    // 2 seconds

    public static UIBattleDynamicPanel instance;
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }


	public void Init() {
        uiSkillName.gameObject.SetActive(false);
        battleTipSkill.HideTotalDamage();
        if (battleOperation != null)
        {
            battleOperation.gameObject.SetActive(true);
            BattleOperation.Hide();
        }
        HideSpawnCD();
        InitTutorialMonster();
	}

    public void ShowBattleTips(int damageNum, Vector3 showPos) {
        battleTipSkill.ShowTotalDamage(damageNum, showPos);
    }

    public void ShowSkillName(Transform ownerTrans, string skillName, float yOffset)
    {
        labelSkillName.text = skillName;
        uiSkillName.SetFollow(ownerTrans, 0, yOffset);
        uiSkillName.SetDeactiveTime(SHOW_SKILL_NAME_DURATION);
        uiSkillName.gameObject.SetActive(true);
    }

    public void HideSpawnCD()
    {
        foreach (UIMonsterSpawnCtrl one in spawnList)
        {
            one.entranceID = -1;
            one.gameObject.SetActive(false);
        }
    }

    public void ShowSpawnCD(int time, int duration) {
        foreach (UIMonsterSpawnCtrl one in spawnList)
        {
            one.ShowSpawnCD(time, duration);
        }
    }

    public void ShowSpawnEnemy(List<int> pathIDs)
    {
        HideSpawnCD();
        for (int i=0; i<pathIDs.Count; i++)
        {
            PathEntranceMark entranceMark = PathfindingCenter.GetEntrance(pathIDs[i]);
            if (entranceMark == null || entranceMark.id < 0)
            {
                continue;
            }

            CreateSpawnEnemy(entranceMark);
        }
    }

    /// <summary>
    /// Returns false when a marker already shows this entrance, so a duplicate path id adds
    /// nothing; otherwise the last free marker in the list is used, since each free one overwrites
    /// newOne.
    /// </summary>
    private bool CreateSpawnEnemy(PathEntranceMark entranceMark)
    {
        UIMonsterSpawnCtrl newOne = null;
        foreach (UIMonsterSpawnCtrl one in spawnList)
        {
            if (one.entranceID == entranceMark.id)
            {
                return false;
            }
            if (one.entranceID < 0)
            {
                newOne = one;
            }
        }
        if (newOne == null)
        {
            // Needs at least one marker in the list to clone; clones stay in spawnList, so the
            // pool grows to the largest entrance count shown.
            newOne = spawnList[0].Clone();
            spawnList.Add(newOne);
        }

        newOne.SetEntrance(entranceMark);
        return true;
    }

    private void InitTutorialMonster()
    {
        // Shown only when the level has a newMonsterId above zero.
        if (LevelManagerBattle.instance.newMonsterId > 0 && tutorialMonsterBtn != null)
        {
            tutorialMonsterBtn.SetActive(true);
        }
        else if (tutorialMonsterBtn != null)
        {
            tutorialMonsterBtn.SetActive(false);
        }
    }

    public void OnTutorialMonster()
    {
        UIPanelManagerLocal.instance.OpenPanel("Battle/MonsterTutorial", tutorialMonsterBtn);
    }
}
