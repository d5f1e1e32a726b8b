/*
 * Lays out and animates two stacked skill lists. SetOwnAttributesList fills five own-skill slots
 * from the entry's template and the role's level, sizes the background to the slots shown, fills
 * five common slots, and places the all-skills button by the count of defined skills. It also
 * moves ownHightPos by the computed height, and PlayOwnTween uses that as its upper end. The
 * tweens and buttons act as a toggle: one list slides, then the other, and the button for the
 * opposite move appears only after both finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HaremSkillsContainer : MonoBehaviour {
    public UISprite bgsprite;
    public TweenPosition ownTween;
    public TweenPosition commonTween;
    
    public UIEventListener ownskillBtn;
    public UIEventListener allskillBtn;

    private HaremConstantTemplateVO constantHarem;
    public Vector3 ownHightPos = new Vector3();
    public Vector3 ownLowPos = new Vector3();
    private Vector3? ownHightBasePos;

    public List<SingleOwnSkill> ownSkillList = new List<SingleOwnSkill>();

    public Vector3 comHightPos = new Vector3();
    public Vector3 comLowPos = new Vector3();


    public List<SingleCommondSkill> commonSkillList = new List<SingleCommondSkill>();

    /// <summary>
    /// The background height starts at orignalbgHeight and grows by eachskillHeight for each own
    /// skill shown.
    /// </summary>
    private int orignalbgHeight = 44;
    private int eachskillHeight = 56;

    public void ResetPos()
    {
        ownTween.transform.localPosition = ownHightPos;
        commonTween.transform.localPosition = comHightPos;
        ownskillBtn.gameObject.SetActive(false);
        allskillBtn.gameObject.SetActive(false);
    }
    public void RefreshOwnAttributesList(UIHaremPanel.SingleHaremData shd)
    {
        SetOwnAttributesList(shd);
    }

    /// <summary>
    /// A slot counts only when its skill type is positive and its unlock level is at or below the
    /// role's level; a slot that fails is hidden. Example: two such slots give 44 + 2 × 56 = 156.
    /// </summary>
    public void SetOwnAttributesList(UIHaremPanel.SingleHaremData shd)
    {
        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }
        HaremTemplateVO harem = shd.haremdata;
        int rolelevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        int neededheight = orignalbgHeight;
        if (harem.unlockLevel1 <= rolelevel && harem.skillType1 > 0)
        {
            ownSkillList[0].setViewInfo(shd, 1);
            neededheight += eachskillHeight;
        }
        else
        {
            ownSkillList[0].gameObject.SetActive(false);
        }

        if (harem.unlockLevel2 <= rolelevel && harem.skillType2 > 0)
        {
            ownSkillList[1].setViewInfo(shd, 2);
            neededheight += eachskillHeight;
        }
        else
        {
            ownSkillList[1].gameObject.SetActive(false);
        }

        if (harem.unlockLevel3 <= rolelevel && harem.skillType3 > 0)
        {
            ownSkillList[2].setViewInfo(shd, 3);
            neededheight += eachskillHeight;
        }
        else
        {
            ownSkillList[2].gameObject.SetActive(false);
        }

        if (harem.unlockLevel4 <= rolelevel && harem.skillType4 > 0 )
        {
            ownSkillList[3].setViewInfo(shd, 4);
            neededheight += eachskillHeight;
        }
        else
        {
            ownSkillList[3].gameObject.SetActive(false);
        }

        if (harem.unlockLevel5 <= rolelevel && harem.skillType5 > 0)
        {
            ownSkillList[4].setViewInfo(shd, 5);
            neededheight += eachskillHeight;
        }
        else
        {
            ownSkillList[4].gameObject.SetActive(false);
        }

        // With no own skill shown the height would stay 44; it is raised to 64 instead, which
        // makes the offset below zero.
        if (neededheight == orignalbgHeight)
        {
            neededheight += 20;
        }

        // All five common slots are filled whatever the role's level; this indexing, like the own
        // slots above, needs five entries in the list.
        for (int i = 0; i < 5; i++)
        {
            commonSkillList[i].setViewInfo(shd, i+1);
        }


        // Counts defined skills whether or not they are unlocked, and the button moves 75 lower
        // for each one: three skills give y = -15 - 225 = -240.
        int totalskill = 0;
        if (harem.skillType1 > 0) { totalskill++; }
        if (harem.skillType2 > 0) { totalskill++; }
        if (harem.skillType3 > 0) { totalskill++; }
        if (harem.skillType4 > 0) { totalskill++; }
        if (harem.skillType5 > 0) { totalskill++; }
        allskillBtn.transform.localPosition = new Vector3(0, -15 - 75 * totalskill, 0);
        bgsprite.SetDimensions(bgsprite.width, neededheight);

        // The raised position is offset from the one held before the first call, so refreshing
        // does not move it further.
        if (ownHightBasePos == null)
        {
            ownHightBasePos = ownHightPos;
        }
        // Example: a height of 156 puts the raised position 92 above the base. The new vector is
        // built without z, so z becomes 0.
        ownHightPos = new Vector3(ownHightBasePos.Value.x, ownHightBasePos.Value.y + neededheight - 64);
    }

    IEnumerator FirstAnimation()
    {
        PlayOwnTween(false);
        yield return new WaitForSeconds(ownTween.duration);
        ownskillBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Raises the common list and hides the pressed button; once that tween has run, playcommondAni
    /// lowers the own list and then shows its button.
    /// </summary>
    void UpBtnHander(GameObject go)
    {
        PlayCommondTween(true);
        go.SetActive(false);
        StartCoroutine(playcommondAni(commonTween.duration));
    }

    IEnumerator playcommondAni(float t)
    {
        yield return new WaitForSeconds(t);
        PlayOwnTween(false);
        yield return new WaitForSeconds(ownTween.duration);
        ownskillBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirror of playcommondAni: after the own list has risen, it lowers the common list and then
    /// shows the all-skills button.
    /// </summary>
    IEnumerator playownAni(float t)
    {
        yield return new WaitForSeconds(t);
        PlayCommondTween(false);
        yield return new WaitForSeconds(commonTween.duration);
        allskillBtn.gameObject.SetActive(true);

    }

    void DownBtnHander(GameObject go)
    {
        PlayOwnTween(true);
        go.SetActive(false);
        StartCoroutine(playownAni(ownTween.duration));
    }

    /// <summary>
    /// isup plays from the low position to the high one, and false plays the reverse;
    /// ResetToBeginning makes each call replay from its from value even after the tween has
    /// finished.
    /// </summary>
    private void PlayOwnTween(bool isup)
    {
        if (isup)
        {
            ownTween.from = ownLowPos;
            ownTween.to = ownHightPos;
            ownTween.ResetToBeginning();
            ownTween.PlayForward();
        }
        else
        {
            ownTween.from = ownHightPos;
            ownTween.to = ownLowPos;
            ownTween.ResetToBeginning();
            ownTween.PlayForward();
        }
    }

    private void PlayCommondTween(bool isup)
    {
        if (isup)
        {
            commonTween.from = comLowPos;
            commonTween.to = comHightPos;
            commonTween.ResetToBeginning();
            commonTween.PlayForward();
        }
        else
        {
            commonTween.from = comHightPos;
            commonTween.to = comLowPos;
            commonTween.ResetToBeginning();
            commonTween.PlayForward();
        }
    }
}
