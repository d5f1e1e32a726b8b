using UnityEngine;

public class PvpheroItemCtrl : MonoBehaviour {
    // All controls.
    public HeroPortraitCtrl portrait;

    // Set info.
    public void SetInfo(int heroId, int traitLv) {
        portrait.SetPortrait(heroId, traitLv);
        
    }

    // The hero of this ctrl has dead.
    public void HeroDie() {
        portrait.SetGrey(true);
    }
}
