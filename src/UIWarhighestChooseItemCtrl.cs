/*
 * A wave list item that shows the localized name of the wave's battle template. A click on it
 * starts that wave's challenge.
 */
using UnityEngine;
using FengBao_StaticData;

public class UIWarhighestChooseItemCtrl : UISuperGridItemCtrl
{
	private const int BOSSIMAGEID = 0;
	private const int NORMALIMAGEID = 1;
	
	public UIImageCtrl bgImage;
	public UILabel waveName;
	private WarhighestWaveBean myData;
	//点击后直接挑战
	public override void SetInfo (UISuperGridItemInfo data)
	{
		// A direct cast, so data of another type throws instead of becoming null.
		this.myData = (WarhighestWaveBean)data.mDataBase;
		if (myData != null)
		{
			BattleNormalSetVO _vo = BattleNormalSetVODataCenter.GetTemplateVO(myData.waveId, true);
			if(_vo != null)
			{
				waveName.text = StormLocalization.Get(_vo.levelInfoName);
				// Only boss waves set the background here. Other waves keep the image the item
				// already had.
				if (EnumCollection.IsNormalBoss(_vo))
				{
					bgImage.SetImage(EnumCollection.IsNormalBoss(_vo) ? BOSSIMAGEID : NORMALIMAGEID);
				}
			}
			
		}
	}

	public override void OnClick ()
	{
		base.OnClick ();
		
		WarhighestCGMessage.CG_WarHighest_Start(myData.waveId, true);
	}
}
