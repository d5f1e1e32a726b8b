/*
 * Shows up to three skill icons with arrows between them and pulses the one being cast. The icon
 * scales to double size over TWEEN_SCALE_DURATION, then a delayed call scales it back over twice
 * that time.
 */
using UnityEngine;

public class PvpPanelSkill : MonoBehaviour
{
    public const float TWEEN_SCALE_DURATION = 0.2f;

    public GameObject skill1;
    public GameObject arrow2;
    public GameObject skill2;
    public GameObject arrow3;
    public GameObject skill3;
    public static Vector3 tweenSize = Vector3.one * 2f;
    private GameObject currentCtrl;

    public void Init(int skillNum)
    {
        // E.g. skillNum 2 shows skill1, skill2 and arrow2, and hides skill3 and arrow3.
        skill1.gameObject.SetActive(skillNum > 0);
        skill2.gameObject.SetActive(skillNum > 1);
        arrow2.SetActive(skillNum > 1);
        skill3.gameObject.SetActive(skillNum > 2);
        arrow3.SetActive(skillNum > 2);
    }

    public void ScaleSkillIcon(int index)
    {
        if (index == 1)
        {
            currentCtrl = skill1;
        }
        else if (index == 2)
        {
            currentCtrl = skill2;
        }
        else
        {
            // Any index other than 1 or 2 pulses skill3.
            currentCtrl = skill3;
        }
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION, tweenSize);
        Invoke("ScaleSkillIconOver", TWEEN_SCALE_DURATION);
    }

    void ScaleSkillIconOver()
    {
        // The shrink acts on currentCtrl when it fires, so it follows the icon picked by the
        // latest ScaleSkillIcon call.
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION * 2, Vector3.one);
    }

}
