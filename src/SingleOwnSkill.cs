/*
 * Writes the title and fatigue-scaled bonus text for one skill slot of an entry, with no unlock
 * check, so every slot shows its scaled value. Types above 100 are shown as percentages of
 * attribute type minus 100.
 */
using UnityEngine;

public class SingleOwnSkill : MonoBehaviour 
{
	public UILabel title;
	public UILabel content;

	private HaremConstantTemplateVO constantHarem;
	
	public void setViewInfo( UIHaremPanel.SingleHaremData shd , int skillType )
	{
		if( constantHarem == null )
		{
			constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];	
		}
		
		HaremTemplateVO haremData = shd.haremdata;
		
		int skillParam  = 0;
		int mySkillType = 0;
		string skillName = string.Empty;
		// Slots outside 1 to 5 leave mySkillType at 0, which hides the row.
		switch( skillType )
		{
			case 1:
				skillParam = haremData.skillParameter1;
				mySkillType = haremData.skillType1;
				skillName = haremData.skillName1;
				break;
			case 2:
				skillParam = haremData.skillParameter2;
				mySkillType = haremData.skillType2;
				skillName = haremData.skillName2;
				break;
			case 3:
				skillParam = haremData.skillParameter3;
				mySkillType = haremData.skillType3;
				skillName = haremData.skillName3;
				break;
			case 4:
				skillParam = haremData.skillParameter4;
				mySkillType = haremData.skillType4;
				skillName = haremData.skillName4;
				break;
			case 5:
				skillParam = haremData.skillParameter5;
				mySkillType = haremData.skillType5;
				skillName = haremData.skillName5;
				break;					
			default:
				break;	
		}
		gameObject.SetActive( mySkillType > 0 );
		title.text = StormLocalization.Get( skillName );
		// upperLimit must be nonzero for this division.
		int fitLevel = shd.fitNum * 10 / haremData.upperLimit; //疲劳等级
		// The multiply and divide run in integer arithmetic before the float conversion. For
		// example, parameter 123 at fatigue level 7 gives 861 / 10 = 86, not 86.1.
		float r = skillParam * fitLevel / 10;
		string skillValue = (r).ToString();
		if( mySkillType > 100 )
		{
			skillValue = MUtils.GetPercentString( r );
			mySkillType -= 100;
		}
		content.text = string.Format( "{0}+{1}" , HaremDataCenter.GetAttributeName( (HaremDataCenter.HaremSkillType)mySkillType ) , skillValue );
	}		
}
