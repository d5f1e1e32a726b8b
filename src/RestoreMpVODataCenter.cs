/// <summary>
/// Maps ID to RestoreMpVO over the rows in array. CreateArray gives the loader an array to fill,
/// and Init indexes it into a static dictionary that GetTemplateVO reads. Clear nulls the
/// dictionary, so the next lookup rebuilds it through instance. instance is set only by Init.
/// </summary>
public class RestoreMpVODataCenter : StaticDataCenterBase {

	public RestoreMpVO[] array;
	#region Instance

	public static    RestoreMpVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  RestoreMpVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new RestoreMpVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, RestoreMpVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             RestoreMpVO obj=array[i];
			// A second row with an existing ID is logged and left out of the map.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("RestoreMpVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static RestoreMpVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// A null return is possible even when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in RestoreMpVO");
		}
		return null;
	}
	#endregion

}
