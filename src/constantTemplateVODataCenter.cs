/// <summary>
/// Keeps the constant template rows that a loader puts in array, indexes them by id in a static
/// dictionary that every instance shares, and answers lookups by id. Init must run after array is
/// filled; Clear drops the index, and the next lookup rebuilds it.
/// </summary>
public class constantTemplateVODataCenter : StaticDataCenterBase {

	public constantTemplateVO[] array;
	#region Instance

	public static    constantTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  constantTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new constantTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, constantTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             constantTemplateVO obj=array[i];
			// When an id repeats, the first row keeps the id and each later one is only logged.
			if (dict.ContainsKey(obj.id))
			{
               	UnityEngine.Debug.LogError("constantTemplateVO 出现重复的ID " + obj.id);
			}
			else
			{
               	dict.Add(obj.id, obj);
			}

		}
	}

	public static constantTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// This rebuild goes through the last instance that ran Init, so some Init must already
			// have run.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in constantTemplateVO");
		}
		return null;
	}
	#endregion

}
