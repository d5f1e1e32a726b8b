/*
 * One material slot of the compound panel. SetData shows the soul or a blank, grays the slot when
 * the copy is missing and stores the template ID for clicks. PlayAnimation flies a copy of the
 * slot's sprite while playing the compound effect.
 */
using UnityEngine;

/// <summary>
/// 顶层合成动画的英灵图标
/// </summary>
public class CompoundBeastStuffCtrl : MonoBehaviour 
{
    public UIIconCtrl soulIcon;
    public GameObject grayMask;
    public MoveToTargetAnimation moveToTargetAnimation;
    public UIParticleEffect compoundEffect;
    [HideInInspector]
    public bool isEmpty = false;

    /// <summary>
    /// 如果为空，则显示灰色灵魂石
    /// </summary>
    public void SetData(FlagTemplateVO tmpl, bool _isEmpty)
    {
        // isEmpty is kept even when tmpl is null; the panel reads it to decide which panel a click
        // opens.
        isEmpty = _isEmpty;
        if (tmpl == null)
        {
            // No template: the mask is off and the icon is blanked, with no ID, so clicks are
            // ignored.
            grayMask.SetActive(false);
            soulIcon.SetNone();
            soulIcon.userDataArray = null;
        }
        else
        {
            grayMask.SetActive(_isEmpty);
            soulIcon.SetInfo(null, tmpl.flagLv, tmpl.picture, tmpl.grade, 0); 
            soulIcon.userDataArray = new object[] { tmpl.ID }; //用于玩家点击打开详细信息面板
        }
    }

    /// <summary>
    /// 播放合成动画
    /// </summary>
    public void PlayAnimation()
    {
        UISprite pic = moveToTargetAnimation.GetComponent<UISprite>();
        // Copies the atlas and sprite name from the icon so the flying sprite looks like the
        // slot's soul.
        pic.atlas = soulIcon.iconImg.uiSprite.atlas;
        pic.spriteName = soulIcon.iconImg.uiSprite.spriteName;
        moveToTargetAnimation.gameObject.SetActive(true);
        // Plays with no callback; the panel waits on its own effect instead.
        moveToTargetAnimation.Play((VoidDelegate)null);
        compoundEffect.Play();
    }
 
}
