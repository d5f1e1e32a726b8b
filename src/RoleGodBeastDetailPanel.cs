using UnityEngine;

public class RoleGodBeastDetailPanel : UIPanelCtrlBase
{
    public BeastIconCtrl beastIcon;
    public UILabel attribute1Label;
    public UILabel attribute2Label;
    public BeastSoulIconCtrl[] soulList;

    protected override void _OnOpen(params object[] obj)
    {
        Pet info = obj[0] as Pet;
        if (info == null)
            return;
        SacredTemplateVO vo =
            SacredTemplateVODataCenter.GetTemplateVO(info.petid, true);
        if (vo != null)
        {
            // Template values are stored in hundredths of a percent; 1234 shows as "12.3%", and 0
            // shows as "0%".
            attribute1Label.text =
                string.Format("{0:0.#}%", vo.propertyValue1/100.0f);
            attribute2Label.text =
            string.Format("{0:0.#}%", vo.propertyValue2/100.0f);
        }

        // Exactly five soul slots are filled from flagid1..flagid5, so soulList must hold at least
        // five entries in that order.
        soulList[0].SetInfo(info.flagid1);
        soulList[1].SetInfo(info.flagid2);
        soulList[2].SetInfo(info.flagid3);
        soulList[3].SetInfo(info.flagid4);
        soulList[4].SetInfo(info.flagid5); 
    }

    public void OnClick()
    {
        CloseClick();
    }

}
