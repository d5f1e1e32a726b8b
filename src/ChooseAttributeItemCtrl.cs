using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// One bonus attribute offered on the infinite tower's attribute page, with the stars it costs.
/// A click tells msgReceiver OnAttributeClicked(this item).
/// </summary>
public class ChooseAttributeItemCtrl : MonoBehaviour
{
    public UILabel lblAttribute;
    public UILabel lblStars;
    public GameObject msgReceiver;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int needStars;

    public void SetData(AddAtt att)
    {
        AttributeBonusTemplateVO tmpl = AttributeBonusTemplateVODataCenter.GetTemplateVO(att.attid);
        needStars = tmpl.useStar;
        // The value is in hundredths of a percent.
        lblAttribute.text = MUtils.GetHeroAttibuteName((EmHeroAttributes)att.atttype) + string.Format("+{0:0.##}%", att.attvalue / 100f);
        lblStars.text = needStars.ToString();
    }

    void OnClick()
    {
        msgReceiver.SendMessage("OnAttributeClicked", this);
    }
}
