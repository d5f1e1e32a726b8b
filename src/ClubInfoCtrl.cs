/*
 * Shows the club's name, level and experience bar. Start requests the club's public info, and the
 * callback fills the widgets from ClubDataCenter and the template for the current level. OnDestroy
 * removes that callback.
 */
using UnityEngine;

public class ClubInfoCtrl : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel expLabel;
    public UISlider expSlider;
	
	// Use this for initialization
	void Start ()
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoReceived);
	}
	
    // Clean up
    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoReceived);
    }

	/// <summary>
	/// Reads shared ClubDataCenter state and ignores args. When exp equals the level template's exp
	/// the label shows MAX; for example, 300/300 gives MAX with the slider at 1, while 120/300
	/// gives "120/300" and 0.4.
	/// </summary>
	public void OnClubInfoReceived(params object[] args)
    {
        nameLabel.text = ClubDataCenter.clubInfo.clubName;
        lvLabel.text = "Lv." + ClubDataCenter.clubInfo.lv;

        ClubTemplateVO tempVO = ClubTemplateVODataCenter.GetTemplateVO(ClubDataCenter.clubInfo.lv);
        if (tempVO != null)
        {
            if (tempVO.clubExp == ClubDataCenter.clubInfo.clubExp)
            {
                expLabel.text = "MAX";
            }
            else
            {
                expLabel.text =  string.Format("{0}/{1}", ClubDataCenter.clubInfo.clubExp, tempVO.clubExp);
            }

            expSlider.value = (float)ClubDataCenter.clubInfo.clubExp / (float)tempVO.clubExp;
        }
    }
}
