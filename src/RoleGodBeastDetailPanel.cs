/*
 * Shows a beast's icon and two attribute percentages from its sacred template.
 */
using UnityEngine;

public class RoleGodBeastDetailPanel : UIPanelCtrlBase
{
    public BeastIconCtrl beastIcon;
    public UILabel attribute1Label;
    public UILabel attribute2Label;
    public BeastSoulIconCtrl[] soulList;

    protected override void _OnOpen(params object[] obj)
    {
        // A missing or non-RolePet argument leaves the panel unchanged.
        RolePet info = obj[0] as RolePet;
        if (info == null)
            return;
        beastIcon.SetIcon(info);
        SacredTemplateVO vo =
            SacredTemplateVODataCenter.GetTemplateVO(info.petId, true);
        if (vo != null)
        {
            // Template values are in hundredths of a percent with at most one decimal shown: 1250
            // gives "12.5%", 1200 gives "12%".
            attribute1Label.text =
                string.Format("{0:0.#}%", vo.propertyValue1/100.0f);
            attribute2Label.text =
            string.Format("{0:0.#}%", vo.propertyValue2/100.0f);
        }
    }

    public void OnClick()
    {
        CloseClick();
    }

}
