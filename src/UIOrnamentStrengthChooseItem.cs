/*
 * Shows one candidate material ornament in the strengthen-material list and keeps its checked
 * state in the item data. Both a click and a toggle change end in OnChecked, which stores the
 * state and sends CalculateChoosedItemCount to handleObject so the owning panel can enforce its
 * limit and update the total exp.
 */
using UnityEngine;

public class UIOrnamentStrengthChooseItem : UISuperGridItemCtrl
{
	public UILabel lblName;
    public UILabel lblExp;
    public UIIconCtrl iconctrl;


    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;

	public UIToggle toggle;

	public OrnamentStrengthChooseItemData ornamentData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		ornamentData = ((OrnamentStrengthChooseItemData)data.mDataBase);
		lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentData.data.ornamentsTempVO.grade), StormLocalization.Get(ornamentData.data.ornamentsTempVO.nameID));
        lblEnhanceLev.text = string.Format("Lv.{0}", ornamentData.data.OrnamentBagInfo.lv);
        lblStarLev.text = ornamentData.data.OrnamentBagInfo.refinelv.ToString();
		lblExp.text = ornamentData.data.provideExp.ToString();
        iconctrl.SetOrnamentWithOutName(ornamentData.data);
        // Restores the toggle from the data's have flag, so the check mark follows the data rather
        // than the previous contents of this item.
        toggle.value = ornamentData.have;
	}

	public void OnChecked()
	{
        ornamentData.have = toggle.value;
		// DontRequireReceiver keeps the call quiet when handleObject has no matching method.
		handleObject.SendMessage("CalculateChoosedItemCount",this, SendMessageOptions.DontRequireReceiver);
	}

    public override void OnClick()
    {
        // Flips the toggle by hand and then runs the same path as a direct toggle change.
        toggle.value = !toggle.value;
        OnChecked();
    }

}
