/*
 * A grid item that shows a hero portrait built from the hero's template and attribute data.
 */
using UnityEngine;

public class UIWarhighestheroItemCtrl : UISuperGridItemCtrl
{
	HeroAttributeBean myData;
	public HeroPortraitCtrl heroiconCtrl;
	
	public override void SetInfo (UISuperGridItemInfo data)
	{
		this.myData = (HeroAttributeBean)data.mDataBase;
		if (myData != null)
		{
			// heroId is cast to int for the template lookup.
			HeroTemplateVO _vo = HeroTemplateVODataCenter.GetTemplateVO((int)myData.heroId, true);
			heroiconCtrl.SetPortrait(_vo, myData);
		}
	}
}
