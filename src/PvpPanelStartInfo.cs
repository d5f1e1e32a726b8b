/*
 * Fills one side of the PVP start panel from a PvpPlayerInfo: name and level labels, a fight
 * capacity summed over the side's heroes, an optional beast icon, one portrait per hero and the
 * "first" marker. The summed total is kept in the public fightCap field, so a caller can compare
 * two sides once both have been through Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanelStartInfo : MonoBehaviour {

    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelFightCap;
    public GameObject goFirst;

    public BeastIconCtrl beastCtrl;
    public HeroPortraitCtrl[] heroCtrls;

    [HideInInspector]
    public long fightCap;

    // Init.
    public void Init(PvpPlayerInfo info, bool showFirst) {
        labelName.text = info.name;
        labelLevel.text = "Lv." + info.level;

        // fightCap is recomputed on every Init call, so a reader only sees the current match's
        // total after this line has run for that side.
        fightCap = GetFightCap(info.heroBeanList);

        if (fightCap == -1L) {
            labelFightCap.text = "???????";
        }
        else {
            labelFightCap.text = fightCap.ToString();
        }


        // The beast icon shows only when a beast object exists and its petId is positive;
        // otherwise it is hidden.
        if (info.godBeast != null && info.godBeast.petId > 0) {
            PetTemplateVO tempVo = PetTemplateVODataCenter.GetTemplateVO(info.godBeast.petId);
            beastCtrl.SetIcon(tempVo);
            beastCtrl.gameObject.SetActive(true);
        }
        else {
            beastCtrl.gameObject.SetActive(false);
        }

        if (info.heroBeanList.Count == 0)
            Debug.LogError("There is no hero in list.");

        int i = 0;
        // Heroes past the number of portrait slots are logged and dropped; for example, 7 heroes
        // with 5 portraits shows only the first 5.
        for ( ; i < info.heroBeanList.Count; i ++) {
            if (i >= heroCtrls.Length) {
                Debug.LogError("Too many(" + info.heroBeanList.Count + ") actors in list.");
                break;
            }

            heroCtrls[i].gameObject.SetActive(true);
            heroCtrls[i].SetPortrait(info.heroBeanList[i].heroId, info.heroBeanList[i].traitLv);
        }

        // Hides the slots after the last hero; for example, 3 heroes with 5 portraits hides slots
        // 3 and 4. When the list overflows, the start index is already past the array, so nothing
        // is hidden.
        for (i = info.heroBeanList.Count; i < heroCtrls.Length; i ++) {
            heroCtrls[i].gameObject.SetActive(false);
        }

        goFirst.SetActive(showFirst);
    }

    // Get fight cap.
    public long GetFightCap(List<HeroBean> list) {
        // Adds up the fightCap of every bean in the list; an empty list gives 0.
        long cap = 0L;

        for (int i = 0; i < list.Count; i ++) {
            cap += list[i].fightCap;
        }

        return cap;
    }
}
