/*
 * Shows a challenge preview for one battle check template passed in on open, filling the wave
 * description and boss name from localization. The enter button records the template ID as the
 * current wave and sends the check request; a second button opens the formation panel.
 */
using UnityEngine;
using FengBao_StaticData;

//挑战界面
public class FbChallengeUIpanel : UIPanelCtrlBase 
{
    public ExpressionAndTextCtrl lblWaveDes;
    public UILabel lblName;

    private BattlePvPCheckTemplateVO battlePvPCheckData;

    protected override void _OnOpen(params object[] obj)
    {
        // The caller must pass the template as the first open argument; the cast fails on any
        // other type.
        SetInfo((BattlePvPCheckTemplateVO)obj[0]);
    }

    private void SetInfo(BattlePvPCheckTemplateVO tempdata)
    {
        battlePvPCheckData = tempdata;
        lblWaveDes.SetText(StormLocalization.Get(battlePvPCheckData.descPvPCheck));
        lblName.text = StormLocalization.Get("FbChallengeUIpanel_NameTitle") + StormLocalization.Get(battlePvPCheckData.bossName);
    }

    public void OnEnterBtnClicked()
    {
        // Before any open call has set the template, the button does nothing.
        if (battlePvPCheckData != null)
        {
            BattleFieldDataCenter.CurPVPCheckWaveID = battlePvPCheckData.ID;
            WarCGMessage.CG_Pvp_CheckInfo(battlePvPCheckData.ID);
        }
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel", new object[0]);
    }
}
