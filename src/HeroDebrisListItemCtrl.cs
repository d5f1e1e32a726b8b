/*
 * Fills one hero-fragment grid cell from HeroDebrisData: name, portrait, quality frame, the
 * collected-versus-required count, either a synthesis or an acquire button, and a PVP mark. The
 * hero template ID is derived as heroFragmentId / 100, and the button handlers act on the stored
 * data.
 */
using UnityEngine;

public class HeroDebrisListItemCtrl : UISuperGridItemCtrl
{
    public HeroDebrisData data;

    public HeroPortraitCtrl portrait;
    public UILabel labelName;
    public UILabel labelProgress; //0/10
    public UISprite spriteQualityMark;

    public GameObject goSynthesisEnableBtn;
    public GameObject goAcquireBtn;

    public GameObject goIsPvp;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        data = (HeroDebrisData)_data.mDataBase;

        #region check null
        HeroFragmentTemplateVO fragTmpl = data.heroDebrisTmpl;
        // Integer division drops the last two digits; for example, fragment 123405 maps to hero
        // template 1234.
        HeroTemplateVO heroTmpl = StaticDataCenter.GetHeroTemplate(data.heroDebrisServerData.heroFragmentId / 100);
        if(fragTmpl == null) {
            Debug.Log(string.Format("Hero debris template id = {0} is null", data.heroDebrisServerData.heroFragmentId));
            // Returning early leaves the cell showing whatever it displayed before.
            return;
        }

        if (heroTmpl == null)
        {
            Debug.Log(string.Format("Hero template id = {0} is not found", data.heroDebrisServerData.heroFragmentId / 100));
            return;
        }
        #endregion
        
        // Kept for OnAcquireBtnClicked; it keeps its previous value if SetInfo returned early.
        fragmentID = fragTmpl.heroID;
        labelName.text = MUtils.GetHeroQualityColor(fragTmpl.grade) + StormLocalization.Get(fragTmpl.nameID) + "[-]";
        portrait.SetPortrait(heroTmpl, 0);
        spriteQualityMark.spriteName = MUtils.GetFragmentQualityBgName(heroTmpl.grade, heroTmpl.reincarnation == 1);
        bool isOwn = HeroDataCenter.IsHeroOwned_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100);
        
        if (data.heroDebrisServerData.count >= fragTmpl.synthesis)
        {
            // The count is coloured one way when enough fragments are collected and another way
            // when short, for example 10/10 versus 7/10.
            labelProgress.text = "[5eff19]" + data.heroDebrisServerData.count.ToString() + "[-]" + "/" + fragTmpl.synthesis.ToString();
        }
        else
        {
            labelProgress.text = "[ff1f00]" + data.heroDebrisServerData.count.ToString() + "[-]" + "/" + fragTmpl.synthesis.ToString();
        }

        // Synthesis is offered only when the hero is not owned and the count reaches synthesis;
        // every other case shows the acquire button.
        bool show = !isOwn && !(data.heroDebrisServerData.count < fragTmpl.synthesis);
        goSynthesisEnableBtn.SetActive(show);
        goAcquireBtn.SetActive(!show);

        goIsPvp.SetActive(ArenaDataCenter.IsHeroInPvp_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100));
    }

    int fragmentID;

    /// <summary>
    /// 合成
    /// </summary>
    public void OnSynthesisBtnClicked()
    {
        HeroDataCenter.CompoundHero(data.heroDebrisServerData.heroFragmentId, data.heroDebrisServerData.key);
    }

    /// <summary>
    /// 前往（英雄工坊）获取指定英雄碎片的来源面板
    /// </summary>
    public void OnAcquireBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", fragmentID, 10);
    }
}
