/// <summary>
/// Caches advanceTemplateVO rows in a static dictionary keyed by ID. Init also stores this object
/// as instance and builds the dictionary from the array allocated by CreateArray. GetTemplateVO
/// serves lookups and rebuilds the dictionary after Clear.
/// </summary>
public class advanceTemplateVODataCenter : StaticDataCenterBase {

	public advanceTemplateVO[] array;
	#region Instance

	public static    advanceTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  advanceTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new advanceTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, advanceTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             advanceTemplateVO obj=array[i];
			// Only the first row per ID is kept; IDs 1, 2, 2 give two entries and one error.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("advanceTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static advanceTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// A miss returns null and logs only when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in advanceTemplateVO");
		}
		return null;
	}
	#endregion

}
