/*
 * Pause overlay. On open it sets the music and sound marks from AudioMgr, and each button flips
 * its setting and plays the mark tween forward for on and in reverse for off. Closing the panel
 * resumes the game.
 */
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 暂停界面
/// </summary>
public class UIBattlePausePanel : UIPanelCtrlBase
{
	public GameObject musicOnMark;
	public GameObject soundOnMark;
	
	protected override void _OnOpen(params object[] obj)
	{
		SetMusicBtn(AudioMgr.GetMusicOnOff);
        SetSoundBtn(AudioMgr.GetVoiceOnOff);
	}
	
	protected override void _OnClose()
	{
		Main.Resume();
	}

	void SetMusicBtn(bool on)
	{
		TweenScale markScale = musicOnMark.GetComponent<TweenScale>();
		TweenAlpha markAlpha = musicOnMark.GetComponent<TweenAlpha>();
		if (on)
		{
			markScale.PlayForward();
			markAlpha.PlayForward();
		}
		else
		{
			markScale.PlayReverse();
			markAlpha.PlayReverse();
		}
	}
	
	void SetSoundBtn(bool on)
	{
		TweenScale markScale = soundOnMark.GetComponent<TweenScale>();
		TweenAlpha markAlpha = soundOnMark.GetComponent<TweenAlpha>();
		if (on)
		{
			markScale.PlayForward();
			markAlpha.PlayForward();
		}
		else
		{
			markScale.PlayReverse();
			markAlpha.PlayReverse();
		}
	}
	
	
	public void OnMusicBtnClicked()
	{
		AudioMgr.SetMusicOnOff(!AudioMgr.GetMusicOnOff);
		SetMusicBtn(AudioMgr.GetMusicOnOff);
	}

    public void OnSoundBtnClicked()
	{
        AudioMgr.SetVoiceOnOff(!AudioMgr.GetVoiceOnOff);
		SetSoundBtn(AudioMgr.GetVoiceOnOff);
	}
	
	//重新开始
	public void OnRestartGame()
	{
        BattleNormalSetVO _template = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
        // Shift binds tighter than <, so restarting needs at least half of the wave's powerCast.
        // For example, a powerCast of 10 needs 5 stamina; otherwise the purchase panel opens and
        // nothing is resumed.
        if (RoleDataCenter.strengthEnergyInfo.physical < _template.powerCast >> 1)
        {
			UIPanelManagerGlobal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
			return;
        }
		
		Main.Resume();
		LevelManagerBattle.instance.Restart();
	}

    public void OnBackMainCity()
    {
		Main.Resume();
        EffectPoolManager.StopAllEffect();
        LevelManagerBattle.instance.StopLevel();
		Main.StartCityScene();
    }
	
	private void OnClick()
	{
		CloseClick();
	}

}
