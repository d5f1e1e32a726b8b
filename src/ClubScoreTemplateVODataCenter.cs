/// <summary>
/// Keeps the ClubScoreTemplateVO rows in array for the loader; Init only records this object as
/// instance and builds no id lookup.
/// </summary>
public class ClubScoreTemplateVODataCenter : StaticDataCenterBase {

	public ClubScoreTemplateVO[] array;
	#region Instance

	public static    ClubScoreTemplateVODataCenter instance;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubScoreTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Init()
	{
		instance=this;
	}
	#endregion

}
