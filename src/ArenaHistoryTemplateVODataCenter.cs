/*
 * Provides id lookup over ArenaHistoryTemplateVO rows. CreateArray allocates the row array, and
 * Init builds a static ID-keyed dictionary from it. GetTemplateVO queries the dictionary and
 * lazily re-runs Init on the stored instance whenever Clear has set it to null.
 */
using FengBao_StaticData;
public class ArenaHistoryTemplateVODataCenter : StaticDataCenterBase {

	public ArenaHistoryTemplateVO[] array;
	#region Instance

	public static    ArenaHistoryTemplateVODataCenter instance;
	/// <summary>
	/// The dictionary is static, so every instance shares it, and whichever instance ran Init last
	/// defines its contents.
	/// </summary>
	private static  System.Collections.Generic.Dictionary<int ,  ArenaHistoryTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArenaHistoryTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Clear leaves array untouched. Only the index is dropped, so the next lookup rebuilds it from
	/// the same rows.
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
			dict=new System.Collections.Generic.Dictionary<int, ArenaHistoryTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArenaHistoryTemplateVO obj=array[i];
			// A repeated ID is logged, and the row first inserted for that ID stays in the
			// dictionary.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArenaHistoryTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArenaHistoryTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// dict is null before the first Init and after each Clear. The first lookup after either
		// triggers a rebuild.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArenaHistoryTemplateVO");
		}
		return null;
	}
	#endregion

}
