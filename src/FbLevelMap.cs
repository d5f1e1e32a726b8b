#if UNITY_EDITOR
#endif
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class FbLevelMap : MonoBehaviour {
	public const int TEXTURE_NORMAL_BG_ID = 9210000;
	public const int TEXTURE_SPECIAL_BG_ID = 9220000;//精英副本
	public const int TEXTURE_NIGHTMARE_BG_ID = 9230000;//噩梦副本
	public	UITextureCtrl			textureBgCtrl;
	public	UIParticleEffect		effectOpenLevel;
	[HideInInspector]
	public	GameObject				lblNumber;
	[HideInInspector]
	public	GameObject				lblName;
	public	int						chapterID;
	public	GameObject				prefabRoadPoint;
	public	FbLevelNormalItem[]		levelNormalItems;
	public	FbLevelMark				myLevelMark;

	public static FbLevelMap		instance;
	public FbLevelNormalItem		openItem;

	private void Awake() {
		instance = this;
	}

	private void OnDestroy() {
		instance = null;
	}

	public void OpenLevelStart(int index) {
		if (instance == null) {
			instance = this;
		}
		if (openItem != null && openItem.isPlayingOpenEffect) {
			return;
		}
		openItem = levelNormalItems[index];
		openItem.Hide();
		openItem.PlayOpenEffect();
		PlayOpenEffect(index - 1);
	}

	public void OpenLevelEnd() {
		openItem = null;
	}

	void Update() {
		if (openItem != null && openItem.UpdateOpenEffect(Time.deltaTime)) {
			OpenLevelEnd();
		}
	}
	
	public void Open(int chapter, EmFbDifficulty difficulty) {
		myLevelMark = FbLevelLoadResources.GetFbLevelMark(chapter);
		if (myLevelMark == null) {
			return;
		}
		openItem = null;
		InitNewLevel(chapter);
		LinkItemMark(myLevelMark.itemMarks);
		myLevelMark.transform.position = this.transform.position;
		myLevelMark.Open();
		myLevelMark.EnableGuideMountPoints(false);
		if (difficulty == EmFbDifficulty.Normal) {
			SetLevelItemsNormal();
		}
		else if (difficulty == EmFbDifficulty.Elite) {
			SetWaveItemsElite();
		}
		else {
			SetWaveItemsNightmare();
		}
	}

	public void Close() {
		myLevelMark.Close();
		myLevelMark = null;
		ClearLinkMark();
	}
	
	public void InitNewLevel(int chapterID) {
		this.chapterID = chapterID;
		if (textureBgCtrl != null) {
			if (UIFbLevelPanel.isNightmare) {
				if (!textureBgCtrl.SetTexture(TEXTURE_NIGHTMARE_BG_ID + chapterID)) {
					textureBgCtrl.SetTexture(TEXTURE_NIGHTMARE_BG_ID);
				}
			}
			else if (UIFbLevelPanel.isElite) {
				if (!textureBgCtrl.SetTexture(TEXTURE_SPECIAL_BG_ID + chapterID)) {
					textureBgCtrl.SetTexture(TEXTURE_SPECIAL_BG_ID);
				}
			}
			else {
				if (!textureBgCtrl.SetTexture(TEXTURE_NORMAL_BG_ID + chapterID)) {
					textureBgCtrl.SetTexture(TEXTURE_NORMAL_BG_ID);
				}
			}
		}
	}
	
	public void LinkItemMark(FbLevelItemMark[] itemMarks) {
		for (int i = 0; i < levelNormalItems.Length; ++i) {
			if (i < itemMarks.Length) {
				levelNormalItems[i].LinkMark(itemMarks[i]);
			}
			else {
				levelNormalItems[i].gameObject.SetActive(false);
			}
		}
	}

	public void ClearLinkMark() {
		foreach (var item in levelNormalItems) {
			item.LinkMark(null);
		}
	}
	
	public void PlayOpenEffect(int index) {
		if (index >= 0 && index < levelNormalItems.Length && effectOpenLevel != null) {
			effectOpenLevel.transform.position = levelNormalItems[index].transform.position;
			effectOpenLevel.Play();
		}
	}
	
	public void SetWaveItemsNightmare() {
		var waveIDList = StaticDataCenter.GetBattleNightmaresInChapter(chapterID);
		for (int wI = 0; wI < waveIDList.Count && wI < myLevelMark.itemMarks.Length; ++wI) {
			var li = myLevelMark.itemMarks[wI];
			li.SetNightmareWaveInfo(waveIDList[wI], RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
		}
	}
	
	public void SetWaveItemsElite() {
		var waveIDList = StaticDataCenter.GetBattleSpecialsInChapter(chapterID);
		for (int wI = 0; wI < waveIDList.Count && wI < myLevelMark.itemMarks.Length; ++wI) {
			var li = myLevelMark.itemMarks[wI];
			li.SetEliteWaveInfo(waveIDList[wI], RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
		}
	}

	public void SetLevelItemsNormal() {
		List<int> levelIDList = new List<int>();
		const int MAX_INDEX = 10;
		for (int i = 1; i <= MAX_INDEX; ++i) {
			levelIDList.Add(chapterID * 100 + i);
		}
		for (int lI = 0; lI < levelIDList.Count && lI < myLevelMark.itemMarks.Length; ++lI) {
			var li = myLevelMark.itemMarks[lI];
			li.SetNormalLevelInfo(levelIDList[lI], RoleDataCenter.roleInfoData.roleWarBean.maxWave/100);
		}
	}
	
	private void OnDrawGizmos() {
		PathUtil.DrawPathGizmos(Color.green);
	}
}
