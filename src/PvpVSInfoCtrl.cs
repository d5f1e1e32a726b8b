/*
 * Fills two player panels for a replay result, showing the right-side player as the local one.
 */
using UnityEngine;

public class PvpVSInfoCtrl : MonoBehaviour {

	public PvpVSRoleInfoCtrl meInfo;
	public PvpVSRoleInfoCtrl otherInfo;

	public void SetData(bool isMeWin){
		meInfo.SetData (PvpDataCenter.rightInfo, isMeWin);
		// Only one of the two panels gets the win mark, because the other side receives the
		// negated flag.
		otherInfo.SetData (PvpDataCenter.leftInfo, !isMeWin);
	}
}
