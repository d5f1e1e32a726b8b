/*
 * Shows one hero's level, exp progress, current attributes and the role's exp pool, and sends the
 * feed request through HeroDataCenter.EatDrug. Both buttons go through Strengthen, which differs
 * only by isAutomatic. OnHeroLevelUp plays the attribute change for the shown hero, and the pool
 * label is refreshed either from role data or from the change event's new value.
 */
using UnityEngine;

/// <summary>
/// Strengthen tab of the hero info panel: the hero's level and exp, the role's exp pool, and the
/// buttons that feed the pool to the hero, one level at a time or as far as it goes. A level-up
/// plays the attribute change.
/// </summary>
public class HeroInfoPanelStrengthenPage : MonoBehaviour
{
    public UILabel lblLevel;
    public UILabel lblExp;
    public UISlider expSlider;
    public UILabel lblExpPool;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public HeroAttributeChangingAnimation attributeChangeAnima;

    private HeroData heroData;

    public void SetData(HeroData data)
    {
        heroData = data;
        HeroAttributeBean bean = data.heroServerData;
        lblLevel.text = string.Format("Lv.{0}/{1}", bean.lv, RoleDataCenter.roleInfoData.roleInfoBean.lv);
        // With must false a missing exp row gives a need of 0, which shows exp/0 and fills the
        // slider.
        heroExpTemplateVO expVO = heroExpTemplateVODataCenter.GetTemplateVO(bean.lv, false);
        int needExp = expVO == null ? 0 : expVO.exp;
        lblExp.text = bean.exp + "/" + needExp;
        // E.g. 30 of 120 exp sets the slider to 0.25.
        expSlider.value = needExp > 0 ? (float)bean.exp / needExp : 1f;
        // Labels are left alone while the change animation counts, so the animated values are not
        // overwritten.
        if (!attributeChangeAnima.IsPlaying())
        {
            attributeChangeAnima.HideDeltaLabels();
            labelHealthy.text = bean.hp.ToString();
            labelAttack.text = bean.attack.ToString();
            labelPhyDef.text = bean.armor.ToString();
            labelMagDef.text = bean.magicResistance.ToString();
        }
        ShowExpPool();
    }

    void ShowExpPool()
    {
        lblExpPool.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.expPool);
    }

    public void OnStrengthenBtnClicked()
    {
        Strengthen(false);
    }

    public void OnAutoStrengthenBtnClicked()
    {
        Strengthen(true);
    }

    /// <summary>
    /// A hero cannot pass the role's level, and the pool must hold exp.
    /// </summary>
    void Strengthen(bool isAutomatic)
    {
        if (heroData == null)
        {
            return;
        }
        // Checked before the pool, so a hero at the role's level gets the level tip even with an
        // empty pool.
        if (heroData.heroServerData.lv >= RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_LevelLimit"), true);
            return;
        }
        if (RoleDataCenter.roleInfoData.roleResBean.expPool <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_ExpPool_Insufficient"), true);
            return;
        }
        // isAutomatic is passed through unchanged to the request.
        HeroDataCenter.EatDrug(heroData.heroServerData.key, isAutomatic);
    }

    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Level-ups of other heroes are ignored.
        if (heroData == null || oldData.key != heroData.heroServerData.key)
        {
            return;
        }
        attributeChangeAnima.Play(oldData.attack, oldData.hp, oldData.armor, oldData.magicResistance,
            newData.attack - oldData.attack, newData.hp - oldData.hp, newData.armor - oldData.armor, newData.magicResistance - oldData.magicResistance);
    }

    public void OnHeroStrengthed()
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_StrengthenSuccess"), true);
    }

    public void OnBagUpdated()
    {
        ShowExpPool();
    }

    public void OnRoleExpPoolChanged(int oldValue, int newValue)
    {
        // Uses the event's new value instead of reading role data, unlike ShowExpPool.
        lblExpPool.text = MUtils.FormatNumber(newValue);
    }

    public void StopAttributeChangingAnimation()
    {
        attributeChangeAnima.Stop();
    }
}
