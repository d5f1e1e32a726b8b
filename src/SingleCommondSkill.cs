/*
 * Fills one skill row of an entry: it picks the chosen slot's parameter, unlock level, type, name
 * key and picture from the template, then writes the title, image, lock marker and bonus text.
 * Once unlocked, the value is scaled by a fatigue level taken from fitNum and upperLimit. Types
 * above 100 are shown as percentages of attribute type minus 100.
 */
using UnityEngine;

public class SingleCommondSkill : MonoBehaviour
{
	public UILabel title;
	public UILabel content;
	public UILabel openContent;
	public GameObject unlock;
	public UIImageCtrl img;
	
	
	/// <summary>
	/// skillType selects slot 1 to 5. Any other value leaves mySkillType at 0, so the row is
	/// hidden.
	/// </summary>
	public void setViewInfo( UIHaremPanel.SingleHaremData shd , int skillType )
	{
		HaremTemplateVO haremData = shd.haremdata;
		int skillParam  = 0;
		int unlockLevel = 0;
		int mySkillType = 0;
		string skillName = string.Empty;
		int skillPicture = 0;
		
		switch( skillType )
		{
			case 1:
				skillParam = haremData.skillParameter1;
				unlockLevel = haremData.unlockLevel1;
				mySkillType = haremData.skillType1;
				skillName = haremData.skillName1;
				skillPicture = haremData.skillPicture1;
				break;
			case 2:
				skillParam = haremData.skillParameter2;
				unlockLevel = haremData.unlockLevel2;
				mySkillType = haremData.skillType2;
				skillName = haremData.skillName2;
				skillPicture = haremData.skillPicture2;
				break;
			case 3:
				skillParam = haremData.skillParameter3;
				unlockLevel = haremData.unlockLevel3;
				mySkillType = haremData.skillType3;
				skillName = haremData.skillName3;
				skillPicture = haremData.skillPicture3;
				break;
			case 4:
				skillParam = haremData.skillParameter4;
				unlockLevel = haremData.unlockLevel4;
				mySkillType = haremData.skillType4;
				skillName = haremData.skillName4;
				skillPicture = haremData.skillPicture4;
				break;
			case 5:
				skillParam = haremData.skillParameter5;
				unlockLevel = haremData.unlockLevel5;
				mySkillType = haremData.skillType5;
				skillName = haremData.skillName5;
				skillPicture = haremData.skillPicture5;
				break;					
			default:
				break;	
		}
		// Hiding does not end the method; the labels below are still written.
		gameObject.SetActive( mySkillType > 0 );
		title.text = StormLocalization.Get( skillName );
		img.SetImage( skillPicture );
		int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		unlock.SetActive( roleLevel < unlockLevel );
		string s2 = string.Empty;
		// This is integer math, and upperLimit must be nonzero. For example, fitNum 35 and
		// upperLimit 100 give 350 / 100 = 3, so an unlocked parameter of 200 is shown as 200 * 3 /
		// 10 = 60.
		int fitLevel = shd.fitNum * 10 / haremData.upperLimit; //疲劳等级
		
		//解锁
		if( roleLevel >= unlockLevel )
		{
			// The tip is formatted from the unscaled parameter, before the fatigue scaling. While
			// the slot is locked, s2 stays empty for types up to 100.
			s2 = string.Format( StormLocalization.Get( "HaremHightestSkillTips" ), skillParam );
			//如果是小于100的属性值，就乘以疲劳度系数(*1-10)/10，否则就不乘
			if( mySkillType <= 100 )
			{
				skillParam = skillParam * fitLevel / 10; 
			}			
		}
		string tmpSkillParam = skillParam.ToString();
		if( mySkillType > 100 )//如果是传入的值大于100，那么这个值之前存的是万分比
		{
			tmpSkillParam = MUtils.GetPercentString( skillParam );
			// For percentage types the tip is rebuilt from the unscaled value even when locked,
			// replacing any tip set above.
			s2 = string.Format( StormLocalization.Get( "HaremHightestSkillTips" ), tmpSkillParam );
			//已解锁时乘以疲劳度系数(*1-10)/10
			if( roleLevel >= unlockLevel )
			{
				skillParam = skillParam * fitLevel / 10; 
			}
			tmpSkillParam = MUtils.GetPercentString( skillParam );
			//显示属性需要减去100
			mySkillType -= 100;
		}
		
		content.text = string.Format( "{0}+{1}   " , HaremDataCenter.GetAttributeName( (HaremDataCenter.HaremSkillType)mySkillType ) , tmpSkillParam ) + s2;
		openContent.text = string.Format( StormLocalization.Get( "HaremSkillUnlockLevel" ) , unlockLevel );
	}		
}
