/// <summary>
/// Holds OrnamentsRefineTemplateVO rows in array and serves them by id from a static dictionary
/// built in Init. A lookup made while the dictionary is null first rebuilds it through instance, so
/// Clear followed by GetTemplateVO reloads lazily.
/// </summary>
public class OrnamentsRefineTemplateVODataCenter : StaticDataCenterBase {

	public OrnamentsRefineTemplateVO[] array;
	#region Instance

	public static    OrnamentsRefineTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  OrnamentsRefineTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		// Init later reads this same array through the field, so the returned reference must be
		// filled before Init runs.
		array= new OrnamentsRefineTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, OrnamentsRefineTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             OrnamentsRefineTemplateVO obj=array[i];
			// On a duplicate id the first row stays and the later one is only logged.
			if (dict.ContainsKey(obj.id))
			{
               	UnityEngine.Debug.LogError("OrnamentsRefineTemplateVO 出现重复的ID " + obj.id);
			}
			else
			{
               	dict.Add(obj.id, obj);
			}

		}
	}

	public static OrnamentsRefineTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing id returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in OrnamentsRefineTemplateVO");
		}
		return null;
	}
	#endregion

}
