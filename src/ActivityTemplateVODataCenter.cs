/*
 * Indexes ActivityTemplateVO rows by their ID field. CreateArray sizes the row array and Init
 * copies it into a static dictionary. The static GetTemplateVO serves lookups from that
 * dictionary, and re-runs Init on the saved instance when the dictionary is null.
 */
using FengBao_StaticData;
public class ActivityTemplateVODataCenter : StaticDataCenterBase {

	public ActivityTemplateVO[] array;
	#region Instance

	public static    ActivityTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ActivityTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ActivityTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Setting dict to null, rather than only emptying it, is what makes the next GetTemplateVO
	/// call re-run Init.
	/// </summary>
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
			dict=new System.Collections.Generic.Dictionary<int, ActivityTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		foreach(ActivityTemplateVO obj in array)
		{
			// Only the first row seen for an ID is stored; later ones are logged and dropped, so
			// the dictionary can hold fewer entries than the array.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ActivityTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ActivityTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// The caller gets null for a missing id either way; must only decides whether an error is
		// logged.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ActivityTemplateVO");
		}
		return null;
	}
	#endregion

}
