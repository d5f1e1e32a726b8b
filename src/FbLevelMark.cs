#if UNITY_EDITOR
#endif
using UnityEngine;

[ExecuteInEditMode]
public class FbLevelMark : MonoBehaviour {
	public FbLevelItemMark[] itemMarks;								// 每个关卡中的关卡项
	public GuideMountPointCtrl[] guideMountPoints;

	public void Open() {
		if (FbLevelMap.instance == null) {
			return;
		}
		gameObject.SetActive(true);
		CreateRoadPoints();
	}

	public void Close() {
		gameObject.SetActive(false);
		foreach (var mark in itemMarks) {
			mark.item = null;
		}
	}

	private void CreateRoadPoints() {
		PathUtil.InitPath(itemMarks);
		for (int i = 1; i < itemMarks.Length; ++i) {
			var item = itemMarks[i].item;
			int count = item.roadPointsList.Count;
			float scale = item.transform.lossyScale.x;
			float length = PathUtil.pathLengthList[i] - PathUtil.pathLengthList[i - 1];
			for (int c = 0; c < count; ++c) {
				float tempLength = 20f * scale + (c + 1) * (length - 40 * scale) / (count + 1);
				Vector3 pos = PathUtil.GetPathPosition(i-1, tempLength);
				item.roadPointsList[c].transform.position = pos;
			}
		}
	}

	public void EnableGuideMountPoints(bool bEnable = true) {
		foreach (var gmp in guideMountPoints) {
			gmp.enabled = bEnable;
			if (bEnable)
				gmp.SetPosToUICamera();
		}
	}
}
