/*
 * Fills one soul icon from its template: picture, quality background, level number, and the effect
 * name with its percentage.
 */
using UnityEngine;

/// <summary>
/// 单个神兽灵狱图标及相关信息
/// </summary>
public class BeastSoulIconCtrl : MonoBehaviour 
{
    public UIImageCtrl iconImage; //图标
    public UISprite iconBg;       //图标背景
    public UILabel starLabel;     //等级
    public UILabel attributeLabel;//属性具体值
    public UILabel attributeTitle;//属性名称

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetInfo(int soulID)
    {
        // Unknown IDs return early and leave every widget unchanged.
        FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(soulID);
        if (tmpl == null)
        { return; }

        iconImage.SetImage(tmpl.picture);
        iconBg.spriteName = MUtils.GetQualityBgName(tmpl.grade);
        starLabel.text = tmpl.flagLv.ToString();
        
        attributeTitle.text = GodBeastDataCenter.GetAttributeName(tmpl.effectType) + "：";
        // Divides by 100 and keeps at most one decimal, so 300 shows as 3% and 1250 as 12.5%.
        attributeLabel.text = string.Format("{0:0.#}%", tmpl.effectValue / 100f);
    }
}
