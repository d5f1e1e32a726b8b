/// <summary>
/// Provides ClubLogTemplateVO rows by logID. Init records this object as instance and indexes the
/// loaded array into a static dictionary, keeping the first row of any repeated logID. Clear drops
/// the dictionary, and GetTemplateVO rebuilds it on demand.
/// </summary>
public class ClubLogTemplateVODataCenter : StaticDataCenterBase {

	public ClubLogTemplateVO[] array;
	#region Instance

	public static    ClubLogTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubLogTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubLogTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Clear()
	{
		if (dict!=null)
		{
			dict.Clear();
			dict=null;
		}
	}

	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ClubLogTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubLogTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.logID))
			{
               	UnityEngine.Debug.LogError("ClubLogTemplateVO 出现重复的ID " + obj.logID);
			}
			else
			{
               	dict.Add(obj.logID, obj);
			}

		}
	}

	/// <summary>
	/// Lookups always go through the rows of whichever object last ran Init, because the dictionary
	/// is static.
	/// </summary>
	public static ClubLogTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubLogTemplateVO");
		}
		return null;
	}
	#endregion

}
