/*
 * Shows one player's name, level, portrait, summed combat power and a win marker on the replay
 * result.
 */
using UnityEngine;

public class PvpVSRoleInfoCtrl : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UIImageCtrl spriteHead;
	public UILabel labelFightCap;
	public GameObject objWinMark;

	public void SetData (PvpPlayerInfo info, bool iswin)
	{
		labelName.text = info.name;
		labelLevel.text = "Lv." + info.level.ToString ();
		spriteHead.SetImage (info.image);
		long fightCap = GetFightCap (info.heroBeanList);
		if (fightCap == -1)
			labelFightCap.text = "???????";
		else
			labelFightCap.text = fightCap.ToString ();

		objWinMark.SetActive (iswin);
	}

	/// <summary>
	/// Sums each hero's fightCap into a long; three heroes at 1000, 2000 and 3000 give 6000, and an
	/// empty list gives 0.
	/// </summary>
	public long GetFightCap (System.Collections.Generic.List<HeroBean> list)
	{
		long result = 0;
		for (int i = 0; i < list.Count; i++) {
			result += list [i].fightCap;
		}
		return result;
	}
}
