/*
 * Shows the fight hint for the boss on display. SetState picks one of three states. The can-fight
 * state starts ShowCanFight repeating every 3 seconds, which blinks the can-fight marker and the
 * hand tween on and off. The other two states stop that repeat and hide the marker. CallInvoke
 * lets the owning panel stop the blink when it closes.
 */
using UnityEngine;

public class ClubBossStateUI : MonoBehaviour {

    public UILabel lblNotFightTip;
    public TweenScale handTween;
    public GameObject goCanFight;
    public GameObject goNotFight;
    private int index;

    #region Mono
    void Start () {
	
	}
	void Update () {
	
	}
    #endregion
    public enum BossState {
        EState_CanFight,
        EState_HadFight,
        EState_LowLevel
    }

    public void CallInvoke() {
        CancelInvoke("ShowCanFight");
    }

    public void SetState(BossState state,int lv) {
        switch (state) {
            case BossState.EState_CanFight:
                goNotFight.SetActive(false);
                index = 0;
                // index is restarted at 0, so the first tick, which runs with no delay, turns the
                // marker on.
                InvokeRepeating("ShowCanFight", 0f, 3f);
                break;
            case BossState.EState_LowLevel:
                goCanFight.SetActive(false);
                goNotFight.SetActive(true);
                lblNotFightTip.text = string.Format(StormLocalization.Get("Club_BossKillLevel"), lv);
                CancelInvoke("ShowCanFight");
                break;
            case BossState.EState_HadFight:
                goCanFight.SetActive(false);
                goNotFight.SetActive(false);
                CancelInvoke("ShowCanFight");
                break;
        }
    }
    void ShowCanFight() {
        // Even ticks show the marker and odd ticks hide it, so each phase lasts one 3-second
        // interval.
        if (index % 2 == 0) {
            goCanFight.SetActive(true);
            handTween.enabled = true;
        }
        else {
            goCanFight.SetActive(false);
            handTween.enabled = false;
        }
        index ++;
    }
}
