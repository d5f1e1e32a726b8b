/// <summary>
/// Indexes the RecruitycleTemplateVO rows in array by ID so they can be looked up quickly. The
/// loader sizes array through CreateArray and fills it, then Init builds the index. The dictionary
/// is static and shared; Clear drops it, and the next GetTemplateVO rebuilds it through instance.
/// Init must therefore have run once before any lookup.
/// </summary>
public class RecruitycleTemplateVODataCenter : StaticDataCenterBase {

	public RecruitycleTemplateVO[] array;
	#region Instance

	public static    RecruitycleTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  RecruitycleTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new RecruitycleTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, RecruitycleTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             RecruitycleTemplateVO obj=array[i];
			// For a repeated ID, the first row stays indexed and each later copy is only logged.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("RecruitycleTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static RecruitycleTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must set to false, a missing ID returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in RecruitycleTemplateVO");
		}
		return null;
	}
	#endregion

}
