/*
 * Drives one level slot of a tower floor. SetData takes a status code (0 locked, 1 challengeable,
 * 2 won, 3 lost), shows the matching status object and, for 2 and 3, the result mark and the star
 * row. It stores the level number so that OnClick can report it to the open tower panel's static
 * instance.
 */
using UnityEngine;

public class InfiniteTowerLevelCtrl : MonoBehaviour
{
    public UILabel bossName;
    public GameObject canChallengeStatus;
    public GameObject cannotChallengeStatus;
    public GameObject hasChallengedStatus;
    public GameObject successMark;
    public GameObject failedMark;
    public GameObject[] normalStars;
    public GameObject[] grayStars;
    public int numLevel;

    public void SetData(string bossName, int status, int stars, int levelNumber)
    {
        numLevel = levelNumber;
        // The localized template is formatted with the level number, then a space and the boss
        // name are appended. For example, level 2 gives the filled template, a space, then the
        // name.
        this.bossName.text = string.Format(StormLocalization.Get("Id_General_LevelNumber") + " ", levelNumber) + bossName;
        // Statuses 0 and 1 leave the result marks and stars as they were, because only the
        // challenged object shows them.
        if (status == 0)
        {
            cannotChallengeStatus.SetActive(true);
            canChallengeStatus.SetActive(false);
            hasChallengedStatus.SetActive(false);
        }
        else if (status == 1)
        {
            cannotChallengeStatus.SetActive(false);
            canChallengeStatus.SetActive(true);
            hasChallengedStatus.SetActive(false);
        }
        else if (status == 2 || status == 3)
        {
            cannotChallengeStatus.SetActive(false);
            canChallengeStatus.SetActive(false);
            hasChallengedStatus.SetActive(true);
            successMark.SetActive(status == 2);
            failedMark.SetActive(status == 3);
            // The first `stars` slots light up, capped at the array length. The rest turn gray.
            // For example, with 2 stars and 3 slots, slots 0 and 1 are lit and slot 2 is gray.
            // grayStars is indexed in step with normalStars.
            for (int i = 0; i < stars && i < normalStars.Length; i++)
            {
                normalStars[i].SetActive(true);
                grayStars[i].SetActive(false);
            }

            for (int i = stars; i < normalStars.Length; i++)
            {
                normalStars[i].SetActive(false);
                grayStars[i].SetActive(true);
            }
        }

        // Passes the zero-based slot index, and passes true only for a won level (status 2).
        InfiniteTowerBossStagesMark.PlayGhostFireByLevelIndex(levelNumber - 1, status == 2);
    }

    public void OnClick()
    {
        InfiniteTowerPanel.intance.OnLevelCtrlClicked(numLevel);
    }
}
