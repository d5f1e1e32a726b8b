/// <summary>
/// Serves the daily chest template rows by id. A loader sizes array through CreateArray and fills
/// it, Init indexes the rows in a dictionary that every instance shares, and GetTemplateVO reads
/// that index. Clear empties the index, so the next lookup rebuilds it from the last instance to
/// run Init.
/// </summary>
public class dailychestTemplateVODataCenter : StaticDataCenterBase {

	public dailychestTemplateVO[] array;
	#region Instance

	public static    dailychestTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  dailychestTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new dailychestTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, dailychestTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             dailychestTemplateVO obj=array[i];
			// With duplicate ids the earliest row stays, and each later one is logged as an error.
			if (dict.ContainsKey(obj.id))
			{
               	UnityEngine.Debug.LogError("dailychestTemplateVO 出现重复的ID " + obj.id);
			}
			else
			{
               	dict.Add(obj.id, obj);
			}

		}
	}

	public static dailychestTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in dailychestTemplateVO");
		}
		return null;
	}
	#endregion

}
