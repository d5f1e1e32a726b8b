/*
 * Shows a one-time tip with the first bonus attribute, formatted as hundredths of a percent.
 * HasPlayed allows it only on floor 1 with pass 1 after a win, which is the state right after the
 * first level is cleared. It also needs at least one bonus to exist.
 */
using UnityEngine;

public class InfiniteTowerPanelExtraRewardAttributeTipPage : MonoBehaviour
{
    public UILabel extraAttribute;

    public void Show()
    {
        if (HasPlayed())
        {
            return;
        }

        if (InfiniteTowerDataCenter.climbInfo.addAttList.Count > 0)
        {
            AddAtt addAtt = InfiniteTowerDataCenter.climbInfo.addAttList[0];
            extraAttribute.text = string.Format("{0} [8ffe4c]+{1:0.##}%[-]", MUtils.GetHeroAttibuteName((EmHeroAttributes)addAtt.atttype), addAtt.attvalue / 100f);
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns false only for that exact state. Every other combination counts as already shown.
    /// </summary>
    private bool HasPlayed()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        if (InfiniteTowerDataCenter.floorInfo.steps == 1
            && climbInfo.pass == 1
            && climbInfo.lastresult == 1)
        {
            return false;
        }

        return true;
    }

    public void OnOkClicked()
    {
        gameObject.SetActive(false);
    }
}
