/*
 * Shows an ordered series of activity images one at a time. Opening loads the list and shows the
 * first picture, and each click of the show button moves to the next. Past the last picture the
 * panel closes, and if today is not yet signed in and sign-in data exists, it opens the sign-in
 * panel.
 */
using System.Collections.Generic;

public class AdvActivityPanel : UIPanelCtrlBase
{
	/// <summary>
	/// 纹理
	/// </summary>
	public UITextureCtrl textureCtr;
	/// <summary>
	/// 显示按钮
	/// </summary>
	public UIEventListener btnShow;
	/// <summary>
	/// 当前界面
	/// </summary>
	private int currentPage = 0;
	/// <summary>
	/// 到当前为止开启的图片
	/// </summary>
	private List<AdvFigureBean> currentTextureList = new List<AdvFigureBean>();

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		currentTextureList = ActivitydataCenter.GetTextIdByOrder();
		currentPage = 0;
		textureCtr.SetTexture((int)currentTextureList[currentPage].picId);
		btnShow.onClick = GetNextTexture;
	}

	private void GetNextTexture(UnityEngine.GameObject go)
	{
		currentPage++;
		if(currentTextureList.Count > currentPage)
		{
			textureCtr.SetTexture((int)currentTextureList[currentPage].picId);
		}
		else
		{
			CloseClick();
			if(!SignInLogic.IsTodaySignIned())
			{
				if(SignInLogic.signInDataList.Count == 0)
				{
					return;
				}
				//签到
				UIPanelManagerLocal.instance.OpenPanelIndependent("City/SignInPanel");

			}

		}
	}

	protected override void _OnClose()
	{
		base._OnClose();
	}
}
