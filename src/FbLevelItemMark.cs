#if UNITY_EDITOR
#endif
using UnityEngine;
using FengBao_StaticData;

[ExecuteInEditMode]
public class FbLevelItemMark : MonoBehaviour {
	public int itemID;
	public FbLevelNormalItem item;
	public int waveOrLevelID;
	public int starNumber;
	public BattleNormalSetVO battleNormalSetVO;
	public WarFirstKillInfo firstKillInfo;

	private void OnClick() {
		OnBtnOpenClicked();
	}

	public void OnBtnOpenClicked() {
		if (UIFbLevelPanel.isNormal) {
			UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", waveOrLevelID);
		}
		else {
			var waveInfo = BattleFieldDataCenter.GetWaveStateInfo(waveOrLevelID / 100, waveOrLevelID);
			bool isHell = battleNormalSetVO.gameMode == EmGameMode.Hell;
			var pvpCheckTemplateVO = BattlePvPCheckTemplateVODataCenter.GetTemplateVO(waveOrLevelID, false);
			if (isHell && waveInfo.isPvp != 1 && pvpCheckTemplateVO != null) {    //炼狱第一次开启战斗，需要先跳转到锁妖塔挑战界面
				UIPanelManagerLocal.instance.OpenPanel("City/FbChallengeUIpanel", pvpCheckTemplateVO);
			}
			else {
				if (UIFbLevelPanel.isElite) {
					if (waveOrLevelID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence) {//精英拿上限值判断
						UIPopTipsManager.PopText(StormLocalization.Get("EliteFbFinishAllCanOpen"), true, "ffffff");
						return;
					}
					UIPanelManagerLocal.instance.OpenPanel("City/FbSpecialWaveDetailUIpanel", isHell, battleNormalSetVO.levelID, battleNormalSetVO.waveID);
				}
				else {
					if (waveOrLevelID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave) {//噩梦拿上限值判断
						UIPopTipsManager.PopText(StormLocalization.Get("NightmareFbFinishAllCanOpen"), true, "ffffff");
						return;
					}
					UIPanelManagerLocal.instance.OpenPanel("City/FbSpecialWaveDetailUIpanel", isHell, battleNormalSetVO.levelID, battleNormalSetVO.waveID);
				}
			}
		}
	}

	public void SetBattleNormalSetVO(int waveID) {
		battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(waveID, true);
		
		firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(waveID, UIFbLevelPanel.isElite, UIFbLevelPanel.isNightmare);
	}

	public void SetNormalLevelInfo(int levelID, int showMaxLevelID) {
		waveOrLevelID = levelID;
		starNumber = BattleFieldDataCenter.GetNormalLevelStar(levelID);
		SetBattleNormalSetVO(levelID * 100 + 1);
		bool isActive = RoleDataCenter.roleInfoData.roleInfoBean.lv >= battleNormalSetVO.activeLevel;
		if (levelID <= showMaxLevelID && isActive) {
			item.Show(starNumber, BattleFieldDataCenter.GetNormalLevelTotalStar(levelID));
			item.ShowLevelText(false, null);
		}
		else {
			item.Hide();
			if (!isActive && levelID == (showMaxLevelID + 1)) {
				item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), battleNormalSetVO.activeLevel));
			}
			else {
				item.ShowLevelText(false, null);
			}
		}
	}
		
	
	public void SetEliteWaveInfo(int waveID, int showMaxWaveID) {
		waveOrLevelID = waveID;
		starNumber = BattleFieldDataCenter.GetEliteLevelStar(waveID);
		SetBattleNormalSetVO(waveID);
		if (showMaxWaveID <= 0) {
			showMaxWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
		}
		bool isActive = RoleDataCenter.roleInfoData.roleInfoBean.lv >= battleNormalSetVO.activeLevel;
		if (waveID <= showMaxWaveID && isActive) {
			item.Show(starNumber, 3);
			item.ShowLevelText(false, null);
		}
		else {
			item.Hide();
			if (!isActive && (waveID/100) == (showMaxWaveID/100 + 1)) {
				item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), battleNormalSetVO.activeLevel));
			}
			else {
				item.ShowLevelText(false, null);
			}
		}
	}
		
	
	public void SetNightmareWaveInfo(int waveID, int showMaxWaveID) {
		waveOrLevelID = waveID;
		starNumber = BattleFieldDataCenter.GetNightmareLevelStar(waveID);
		SetBattleNormalSetVO(waveID);
		if (showMaxWaveID <= 0) {
			showMaxWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
		}
		bool isActive = RoleDataCenter.roleInfoData.roleInfoBean.lv >= battleNormalSetVO.activeLevel;
		if (waveID <= showMaxWaveID && isActive) {
			item.Show(starNumber, 3);
			item.ShowLevelText(false, null);
		}
		else {
			item.Hide();
			if (!isActive && (waveID/100) == (showMaxWaveID/100 + 1)) {
				item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), battleNormalSetVO.activeLevel));
			}
			else {
				item.ShowLevelText(false, null);
			}
		}
	}
}
