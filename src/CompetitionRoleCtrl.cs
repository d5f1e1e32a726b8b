/*
 * Shows one contest player's portrait, name, power and level, with optional win or lose marks, or
 * an empty placeholder when no player is given. The stored info backs the click that opens the
 * player's hero panel.
 */
using UnityEngine;

public class CompetitionRoleCtrl : MonoBehaviour
{
	public GameObject roleEmpty;

	public GameObject roleFill;

	public UIImageCtrl roleImage;

	public UISprite sprIconBg;

	public UILabel roleNameLabel;

	public UILabel rolePowerLabel;

	public UILabel roleLvLabel;

	public GameObject winMark;

	public GameObject loseMark;

	public GameObject endMark;

	public UIVIPCtrl vipCtrl;

	private ContestRoleInfo myInfo;

	private long battleinfoid;

	/// <summary>
	/// winLose is -1 when there is no result, 1 for a win and 0 for a loss; endMark shows for any
	/// result. Each optional part is skipped when its reference is not set.
	/// </summary>
	public void SetData(ContestRoleInfo info, int winLose = -1)
	{
		myInfo = info;
		if (info != null)
		{
			roleEmpty.gameObject.SetActive(false);
			roleFill.gameObject.SetActive(true);
			roleImage.SetImage(info.image);
			if (roleLvLabel != null)
			{
				roleNameLabel.text = info.roleName;
				roleLvLabel.text = " LV." + info.roleLevel;
			}
			else
			{
				roleNameLabel.text = info.roleName + " LV." + info.roleLevel;
			}
			roleNameLabel.text = info.roleName;
			rolePowerLabel.text = info.battlevalue.ToString();
			if (sprIconBg != null)
			{
				// Every value other than 0, including -1, picks the first background sprite; only
				// a loss picks the second.
				sprIconBg.spriteName = ((winLose != 0) ? "BG_kuang_5" : "BG_kuang_1");
			}
			if (winMark != null)
			{
				winMark.SetActive(winLose == 1);
			}
			if (loseMark != null)
			{
				loseMark.SetActive(winLose == 0);
			}
			if (endMark != null)
			{
				endMark.SetActive(winLose != -1);
			}
			if (vipCtrl != null)
			{
				vipCtrl.SetVIP(info.roleVip);
			}
		}
		else
		{
			roleEmpty.gameObject.SetActive(true);
			roleFill.gameObject.SetActive(false);
		}
	}

	public void ClickView()
	{
		// A report is only requested for a positive battle id, and the flag is set before the
		// request is sent.
		if (battleinfoid > 0)
		{
			CompetitionDataCenter.isInPvpRecordShow = true;
			PvpCGMessage.CG_PVP_Battle_Report(battleinfoid);
		}
	}

	public void ClickInfo()
	{
		if (myInfo != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/RoleOwnHeroPanel", myInfo);
		}
	}
}
