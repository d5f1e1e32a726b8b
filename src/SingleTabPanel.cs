/*
 * Drives a sliding attribute tab. Start sets its initial side, and each click tweens it between
 * outVector and inVector while swapping which of outObj and inObj is visible. SetAttributesList
 * fills five pairs of labels from an entry's template: one label holds the base parameter and the
 * other the fatigue-scaled value, which is shown only for slots unlocked at the current role
 * level.
 */
using UnityEngine;

public class SingleTabPanel : MonoBehaviour 
{
	public TweenPosition twpos;
	public UIEventListener ClickHander;
	public GameObject outObj;
	public GameObject inObj;

	public UILabel attribute1;
	public UILabel attribute2;
	public UILabel attribute3;
	public UILabel attribute4;
	public UILabel attribute5;
	
	public UILabel attribute11;
	public UILabel attribute22;
	public UILabel attribute33;
	public UILabel attribute44;
	public UILabel attribute55;
	public Vector3 outVector = Vector3.zero;
	public Vector3 inVector = Vector3.zero;
	
	private HaremConstantTemplateVO constantHarem;
	
	public bool IsDefaultIn = true;
	
	/// <summary>
	/// True means the panel sits at outVector. outObj is visible only while this is false, and
	/// inObj only while it is true.
	/// </summary>
	private bool currentStatus = true;
	/// <summary>
	/// Cleared when a slide starts and set again from the tween's onFinished, so clicks during a
	/// slide are ignored.
	/// </summary>
	private bool isAbleToClick = true;

	void Start()
	{
		// A default-in panel gets currentStatus false, which SetStatus places at inVector.
		if (IsDefaultIn) 
		{
			currentStatus = false;
		}
		else 
		{
			currentStatus = true;
		}
		SetStatus();
	
		ClickHander.onClick = OutOrInHander;	
		
		if( constantHarem == null )
		{
			constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];	
		}		
	}

	
	public void SetAttributesList( UIHaremPanel.SingleHaremData shd )
	{
		HaremTemplateVO haremData = shd.haremdata;
		// This is the same fatigue level as the skill rows, in integer math. For example, fitNum
		// 72 with upperLimit 120 gives 6, so a parameter of 50 scales to 50 * 6 / 10 = 30.
		// upperLimit must be nonzero.
		int maxLev = shd.fitNum * 10 / haremData.upperLimit; //疲劳等级
		int roleLev = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		// The green format is used for slots whose unlock level the role has reached, grey
		// otherwise. Both show raw integers with no percentage conversion.
		string clrStr_Lock		= "[00ff00]{0}+{1}[-]";
		string cllrStr_UnLock	= "[cccccc]{0}+{1}[-]";
		
		//Attribute 1
		string s1 = haremData.unlockLevel1 <= roleLev ? clrStr_Lock : cllrStr_UnLock; 
		attribute1.text = string.Format( s1, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType1), haremData.skillParameter1 );		
		// While the slot is locked the scaled label is hidden, but its text is still written.
		attribute11.gameObject.SetActive( haremData.unlockLevel1 <= roleLev );
		attribute11.text = string.Format( clrStr_Lock, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType1), haremData.skillParameter1 * maxLev / 10 );
		
		//Attribute 2
		string s2 = haremData.unlockLevel2 <= roleLev ? clrStr_Lock : cllrStr_UnLock;
		attribute2.text = string.Format( s2, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType2), haremData.skillParameter2 );
		attribute22.gameObject.SetActive( haremData.unlockLevel2 <= roleLev );
		attribute22.text = string.Format( clrStr_Lock, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType2), haremData.skillParameter2 * maxLev / 10 );
		
		//Attribute 3
		string s3 = haremData.unlockLevel3 <= roleLev ? clrStr_Lock : cllrStr_UnLock;
		attribute3.text = string.Format( s3, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType3), haremData.skillParameter3 );
		attribute33.gameObject.SetActive( haremData.unlockLevel3 <= roleLev );
		attribute33.text = string.Format( clrStr_Lock, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType3), haremData.skillParameter3 * maxLev / 10 );
		
		//Attribute 4
		string s4 = haremData.unlockLevel4 <= roleLev ? clrStr_Lock : cllrStr_UnLock;
		attribute4.text = string.Format( s4, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType4), haremData.skillParameter4 );
		attribute44.gameObject.SetActive( haremData.unlockLevel4 <= roleLev );
		attribute44.text = string.Format( clrStr_Lock, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType4), haremData.skillParameter4 * maxLev / 10 );
		
		//Attribute 5
		string s5 = haremData.unlockLevel5 <= roleLev ? clrStr_Lock : cllrStr_UnLock;
		attribute5.text = string.Format( s5, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType5), haremData.skillParameter5 );
		attribute55.gameObject.SetActive( haremData.unlockLevel5 <= roleLev );
		attribute55.text = string.Format( clrStr_Lock, HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)haremData.skillType5), haremData.skillParameter5 * maxLev / 10 );
	}
	private void OutOrInHander( GameObject go )
	{
		if( isAbleToClick == false ) return;
		isAbleToClick = false;
		// Both branches reuse one tween: they swap from and to, reset the tween, and play it
		// forward rather than reversing it.
		if( currentStatus )
		{
			twpos.from = outVector ;
			twpos.to =inVector ;
			twpos.ResetToBeginning();
			EventDelegate.Add( twpos.onFinished,()=>{ isAbleToClick = true; } );   
			twpos.PlayForward();
			currentStatus = false;
		}
		else{
			twpos.from = inVector;
			twpos.to = outVector;
			twpos.ResetToBeginning();
			EventDelegate.Add( twpos.onFinished,()=>{ isAbleToClick = true; } );		
			twpos.PlayForward();
			currentStatus = true;
		}

		// Visibility flips at the start of the slide, not when the tween ends.
		outObj.SetActive(!currentStatus);
		inObj.SetActive(currentStatus);
	}

	
	/// <summary>
	/// Snaps to the position for currentStatus without tweening; Start calls it once.
	/// </summary>
	private void SetStatus()
	{
		outObj.SetActive(!currentStatus);
		inObj.SetActive(currentStatus);
		if( currentStatus==true )
			transform.localPosition = outVector;
		else
			transform.localPosition = inVector;
	}
}
