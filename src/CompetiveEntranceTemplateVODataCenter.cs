/// <summary>
/// Looks up competitive entrance templates by ID through a static dictionary that Init builds from
/// array. Clear discards the dictionary and GetTemplateVO rebuilds it lazily. An absent id returns
/// null, with an error log only when must is true.
/// </summary>
public class CompetiveEntranceTemplateVODataCenter : StaticDataCenterBase {

	public CompetiveEntranceTemplateVO[] array;
	#region Instance

	/// <summary>
	/// Init sets instance, and GetTemplateVO uses it to rebuild the dictionary after Clear.
	/// </summary>
	public static    CompetiveEntranceTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  CompetiveEntranceTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new CompetiveEntranceTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, CompetiveEntranceTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             CompetiveEntranceTemplateVO obj=array[i];
			// Only the first row for each ID is kept.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("CompetiveEntranceTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static CompetiveEntranceTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in CompetiveEntranceTemplateVO");
		}
		return null;
	}
	#endregion

}
