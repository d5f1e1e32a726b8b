/// <summary>
/// 加载外部预设资源
/// </summary>
using UnityEngine;
using System.Collections.Generic;

public class FbLevelLoadResources {
	private static Transform resourceParent;
	/// <summary>
	/// Caches one instantiated mark per chapter ID, so repeated requests reuse the same instance;
	/// Clear only drops these references.
	/// </summary>
	private static Dictionary<int, FbLevelMark> levelDict = new Dictionary<int, FbLevelMark>();

	public static void Init(Transform t) {
		resourceParent = t;
	}

	public static void Clear() {
		levelDict.Clear();
		resourceParent = null;
	}

	public static FbLevelMap	LoadLevelMap() {
		GameObject res = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelMap");
		if (res != null) {
			res.SetActive(true);
			return res.GetComponent<FbLevelMap>();
		}
		return null;
	}
	
	/// <summary>
	/// A cache miss loads the prefab named after the ID, e.g. chapter 3 gives
	/// "PanelPrefab/BattleLevel/FbLevel 3"; a failed load is not cached, so it is retried on the
	/// next call.
	/// </summary>
	public static FbLevelMark	GetFbLevelMark(int chapterID) {
		if (levelDict.ContainsKey(chapterID)) {
			return levelDict[chapterID];
		}
		GameObject res = LoadLevelResource("PanelPrefab/BattleLevel/FbLevel " + chapterID);
		if (res != null) {
			FbLevelMark mark = res.GetComponent<FbLevelMark>();
			levelDict.Add(chapterID, mark);
			return mark;
		}
		Debug.LogError("没有该关卡的资源: PanelPrefab/BattleLevel/FbLevel " + chapterID);
		return null;
	}

	/// <summary>
	/// Instantiates the prefab under the parent given to Init and resets its local transform, so it
	/// sits at the parent's origin with unit scale.
	/// </summary>
	private static GameObject LoadLevelResource(string path) {
		GameObject prefab = Resources.Load(path) as GameObject;
		if (prefab != null) {
			GameObject instance = GameObject.Instantiate(prefab) as GameObject;
			if (instance != null) {
				instance.transform.parent = resourceParent;
				instance.transform.localScale = Vector3.one;
				instance.transform.localPosition = Vector3.zero;
				instance.transform.localRotation = Quaternion.identity;
				return instance;
			}
		}
		return null;
	}
}
