/*
 * Two display helpers for pet screens. The first fills a portrait card in strengthen mode, with a
 * star-level label, or in advance mode, where the star label's parent is hidden and an order
 * sprite is set. The second shows rows of yellow and white stars and animates a single newly lit
 * star.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 圣兽背景图标
/// </summary>
public class PetPortraitCtrl : MonoBehaviour {
    public UIImageCtrl petIcon;
    public UISprite iconAdvance;
    public UILabel petName;

    public UILabel petPower;
    public UILabel petStar;

    /// <summary>
    /// 强化信息
    /// </summary>
    /// <param name="rempIcon"></param>
    /// <param name="tempLevel"></param>
    /// <param name="tempName"></param>
    /// <param name="tempPower"></param>
    public void SetStrengthenInfo(int rempIcon, int tempLevel, string tempName, long tempPower) {
        petIcon.SetImage(rempIcon);
        petStar.text = tempLevel.ToString();
        petName.text = tempName;
        petPower.text = tempPower.ToString();
        petStar.transform.parent.gameObject.SetActive(true);
    }

    //进阶信息
    public void SetAdvanceInfo(int tempIcon, string tempName, long tempPower, int tempAdvance) {
        petIcon.SetImage(tempIcon);
        petName.text = tempName;
        petPower.text = tempPower.ToString();
        petStar.transform.parent.gameObject.SetActive(false);
        iconAdvance.spriteName = MUtils.GetBeastOrderSpriteName(tempAdvance);
    }
}

//圣兽星级品质
public class PetStarQualityCtrl : MonoBehaviour {
    /// <summary>
    /// 白色星数 
    /// </summary>
    public List<GameObject> starList;
    /// <summary>
    /// 黄色星数
    /// </summary>
    public List<GameObject> yellowStarList;

    public UIParticleEffect starEffect;

    public bool test;

    /// <summary>
    /// Stored by SetNewStar and run by StarPlayOver; a second SetNewStar before the tween ends
    /// replaces it.
    /// </summary>
    private VoidDelegate playOverCallBack;

    /// <summary>
    /// Lights the first yellowCount yellow stars and the first totalCount white stars. For example,
    /// 2 and 5 show two yellow stars over five white ones, and counts above a list's size light
    /// that whole list.
    /// </summary>
    public void SetStar(int yellowCount, int totalCount) {
        for (int i = 0; i < yellowStarList.Count; i++) {
            yellowStarList[i].SetActive(i < yellowCount);
        }
        for (int i = 0; i < starList.Count; i++) {
            starList[i].SetActive(i < totalCount);
        }
    }

    public void SetNewStar(int starIndex, VoidDelegate callBack = null) {
        // A negative index skips the animation and calls the callback right away. Indexes of 0 and
        // above run the callback only after the 0.15 s scale tween finishes.
        if (starIndex >= 0) {
            yellowStarList[starIndex].gameObject.SetActive(true);
            // The star starts at 8 times its size and shrinks to normal over 0.15 s, while the
            // burst effect sits on the white star at the same index.
            yellowStarList[starIndex].transform.localScale = Vector3.one * 8;
            starEffect.transform.localPosition = starList[Mathf.Max(0, starIndex)].transform.localPosition;
            TweenScale.Begin(yellowStarList[starIndex].gameObject, 0.15f, Vector3.one);
            TweenFunction.Begin(yellowStarList[starIndex].gameObject, 0.15f, StarPlayOver);
            playOverCallBack = callBack;
        } else if (callBack != null) {
            callBack();
        }
    }

    /// <summary>
    /// Plays the burst for 0.15 s and then stops it, and runs the stored callback right after
    /// starting the burst.
    /// </summary>
    void StarPlayOver() {
        starEffect.Play(0.15f, () => { starEffect.Stop(false); });
        if (playOverCallBack != null) {
            playOverCallBack();
        }
    }
}
