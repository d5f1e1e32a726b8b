/*
 * Shows one of yesterday's top three players: name, club, and a count of "wonderful" clicks with a
 * button to add one. A null player shows the empty placeholder instead. The button appears only in
 * the sign-up and settlement statuses, and it is disabled once mainMsg.clickWonderfulId is above
 * 0. Clicking the card opens that player's hero panel.
 */
using UnityEngine;

public class CompetitionTopCtrl : MonoBehaviour
{
	private const string WAITFORYOU = "waiting_for_you";

	public UILabel roleNameLabel;

	public UILabel clubtitleLabel;

	public UILabel clubNameLabel;

	public GameObject nobodyObj;

	public UIButton3 wonderfulButObj;

	public UILabel wonderfulNum;

	private ContestRoleInfo roleData;

	public void SetData(ContestRoleInfo roleInfo)
	{
		roleData = roleInfo;
		if (roleInfo != null && (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP))
		{
			wonderfulButObj.gameObject.SetActive(value: true);
		}
		else
		{
			wonderfulButObj.gameObject.SetActive(value: false);
		}
		if (roleData != null)
		{
			roleNameLabel.text = roleInfo.roleName;
			// With no club, "-" is shown with the club title; in that case the name stays plain.
			if (string.IsNullOrEmpty(roleInfo.clubName))
			{
				clubNameLabel.text = "-";
				clubtitleLabel.gameObject.SetActive(value: true);
			}
			else
			{
				clubNameLabel.text = roleInfo.clubName;
				if (string.IsNullOrEmpty(roleInfo.clubFlag))
				{
					roleNameLabel.text = roleInfo.roleName;
				}
				else
				{
					// The club flag goes after the first '.' in the name. "abc.def" with flag "X"
					// becomes "abc.[X]def"; a name with no dot becomes "[X]abc".
					string[] nameParts = roleInfo.roleName.Split(new char[1]
					{
						'.'
					}, 2);
					if (nameParts.Length > 1)
					{
						roleNameLabel.text = $"{nameParts[0]}.[{roleInfo.clubFlag}]{nameParts[1]}";
					}
					else
					{
						roleNameLabel.text = $"[{roleInfo.clubFlag}]{roleInfo.roleName}";
					}
				}
			}
			nobodyObj.SetActive(value: false);
			if (CompetitionDataCenter.mainMsg.clickWonderfulId > 0)
			{
				wonderfulButObj.isEnabled = false;
			}
			else
			{
				wonderfulButObj.isEnabled = true;
			}
			wonderfulNum.text = roleInfo.clickWonderfulCount.ToString();
		}
		else
		{
			nobodyObj.SetActive(value: true);
			roleNameLabel.text = string.Empty;
			clubtitleLabel.gameObject.SetActive(value: false);
			clubNameLabel.text = string.Empty;
		}
	}

	private void OnClick()
	{
		if (roleData != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/RoleOwnHeroPanel", roleData);
		}
	}

	/// <summary>
	/// roleData is not checked here; the button is only shown by SetData when a player is set.
	/// </summary>
	public void OnClickWondful()
	{
		ContestCGMessage.CG_Click_Wonderful(roleData.roleKey);
	}
}
