/*
 * Parent panel that switches between two child panels, the ornament chip list and the
 * choose-player list, hiding one whenever it opens the other. It keeps the fight-power label
 * current through a PLAYERINFO callback that is registered on open and removed on close. The
 * static instance is set on open and cleared on close so children can call back into it.
 */
using UnityEngine;

public class UIOrnamentPickPanel : UIPanelCtrlBase 
{
	public static UIOrnamentPickPanel instance;
	
	public UIParticleEffect fullScreenEffect;
    public UILabel lblZhanDouLi;
	
	public UIOrnamentPickSuiPianPanel ornamentSuiPianPanel;
    public UIOrnamentPickChoosePlayerPanel pickChoosePlayerPanel;
	
	protected override void _OnOpen(params object[] obj)
	{
		instance = this;
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowJingLiAndZhanDouLi, true);
		// obj[0], when present, must be a bool. True reopens the saved ornament and goes straight
		// to the player list for its saved chip; false only reopens the saved ornament.
		if(obj != null && obj.Length > 0)
		{
			bool isStartQiangDuo = (bool)obj[0];
			OpenOrnamentSuiPianPanel(OrnamentDataCenter.curQiangDuoOrnamentInfo);
			if(isStartQiangDuo)
			{
				OpenChoosePlayerPanel(OrnamentDataCenter.curQiangDuoSPItemVO);
			}
		}
		else
		{
			OpenOrnamentSuiPianPanel(null);
		}
	}
	
	protected override void _OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowJingLiAndZhanDouLi);
        ornamentSuiPianPanel.OnClose();
		pickChoosePlayerPanel.Close();

        instance = null;
	}

    public void ShowJingLiAndZhanDouLi(params object[] paras)
    {
        lblZhanDouLi.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }
	
	public void OpenChoosePlayerPanel(OrnamentsTemplateVO info)
	{
		OrnamentDataCenter.curQiangDuoSPItemVO = info;
		ornamentSuiPianPanel.gameObject.SetActive(false);
		pickChoosePlayerPanel.OnOpen(info);
	}
	
	public void OpenOrnamentSuiPianPanel(OrnamentDataInfo info = null)
	{
		ornamentSuiPianPanel.OnOpen(info);
		pickChoosePlayerPanel.Close();
	}
	
	public override void CloseClick()
	{
		base.CloseClick();
		Main.StartCityScene();
	}
	
	public void OnFormationBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
	}
}
