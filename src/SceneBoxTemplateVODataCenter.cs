/// <summary>
/// Indexes SceneBoxTemplateVO rows by their boxID field, not an ID field. CreateArray allocates
/// array for the loader, and Init builds the static dictionary that GetTemplateVO reads. Clear
/// nulls it, and the next lookup rebuilds it through instance.Init, which depends on an earlier
/// Init having set instance.
/// </summary>
public class SceneBoxTemplateVODataCenter : StaticDataCenterBase {

	public SceneBoxTemplateVO[] array;
	#region Instance

	public static    SceneBoxTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SceneBoxTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SceneBoxTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SceneBoxTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SceneBoxTemplateVO obj=array[i];
			// Uniqueness is checked on boxID, and a repeated boxID keeps its first row.
			if (dict.ContainsKey(obj.boxID))
			{
               	UnityEngine.Debug.LogError("SceneBoxTemplateVO 出现重复的ID " + obj.boxID);
			}
			else
			{
               	dict.Add(obj.boxID, obj);
			}

		}
	}

	public static SceneBoxTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		// The id argument is matched against boxID values.
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SceneBoxTemplateVO");
		}
		return null;
	}
	#endregion

}
