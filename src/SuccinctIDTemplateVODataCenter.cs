/// <summary>
/// Indexes SuccinctIDTemplateVO records by succinctID in a static dictionary that every instance
/// shares. CreateArray allocates array at the requested length and returns it as object[], so
/// writes through the result populate array. Init stores this in instance, then creates or empties
/// dict and adds elements in order; IDs 10, 10, 11 leave the first 10 and 11, with one duplicate
/// logged. GetTemplateVO rebuilds a cleared dict through instance, which requires an earlier Init,
/// and returns null for unknown ids, logging only when must is true.
/// </summary>
public class SuccinctIDTemplateVODataCenter : StaticDataCenterBase {

	public SuccinctIDTemplateVO[] array;
	#region Instance

	public static    SuccinctIDTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SuccinctIDTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SuccinctIDTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SuccinctIDTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SuccinctIDTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.succinctID))
			{
               	UnityEngine.Debug.LogError("SuccinctIDTemplateVO 出现重复的ID " + obj.succinctID);
			}
			else
			{
               	dict.Add(obj.succinctID, obj);
			}

		}
	}

	public static SuccinctIDTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SuccinctIDTemplateVO");
		}
		return null;
	}
	#endregion

}
