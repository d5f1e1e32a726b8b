/*
 * Fills the player's name, level, VIP and icon in one call, and the rank in a separate call so
 * each can be set when its own data arrives.
 */
using UnityEngine;

public class WarhighestPveRoleInfoCtrl : MonoBehaviour
{
	public UILabel roleNameLable;

	public UILabel rankNumLable;

	public UILabel lvLabel;

	public UIVIPCtrl vipCtrl;

	public UIImageCtrl roleIconCtrl;

	public void SetInfo(string nametext, string lvtext, int viplv, int roleImgID)
	{
		roleNameLable.text = nametext;
		lvLabel.text = lvtext;
		vipCtrl.SetVIP(viplv);
		roleIconCtrl.SetImage(roleImgID);
	}

	public void SetRank(int ranknum)
	{
		rankNumLable.text = ranknum.ToString();
	}
}
