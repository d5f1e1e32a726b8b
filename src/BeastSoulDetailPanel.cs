/*
 * Shows a soul's details from its template: coloured name and icon, the effect as a percentage and
 * a localized description. A click closes the panel.
 */
using UnityEngine;

public class BeastSoulDetailPanel : UIPanelCtrlBase 
{
    public UIIconCtrl iconCtrl;
    public UILabel attributeLabel;
    public UILabel descLabel;

    protected override void _OnOpen(params object[] obj)
    {
        // The first open argument is the template ID. An unknown ID leaves the panel as it was.
        int soulID = (int)obj[0];
        FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(soulID);
        if (tmpl == null)
        { return; }

        string name = string.Format("{0}{1}[-]", 
            MUtils.GetItemQualityColor(tmpl.grade), 
            StormLocalization.Get(tmpl.flagNameID)); //名字颜色取得的颜色含有“0x“
        iconCtrl.SetInfo(name, 0, tmpl.picture, tmpl.grade, 0, null, false, false, tmpl.flagLv);
        
        // effectValue is stored in hundredths of a percent: 1250 shows as 12.5% and 1200 as 12%.
        attributeLabel.text = string.Format("{0}：{1:0.#}%", 
            GodBeastDataCenter.GetAttributeName(tmpl.effectType), 
            tmpl.effectValue / 100f);
        descLabel.text = StormLocalization.Get(tmpl.flagInfoID);
    }

    public void OnClick()
    {
        CloseClick();
    }
}
