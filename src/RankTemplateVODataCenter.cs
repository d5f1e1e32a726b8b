/// <summary>
/// Indexes RankTemplateVO rows by rankID in a static dictionary. Init fills it from array, and
/// GetTemplateVO refills it through instance whenever it is null.
/// </summary>
public class RankTemplateVODataCenter : StaticDataCenterBase {

	public RankTemplateVO[] array;
	#region Instance

	public static    RankTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  RankTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new RankTemplateVO[arrayNum];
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
		// instance is set first so later static lookups can rebuild from this array.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, RankTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             RankTemplateVO obj=array[i];
			// The first row per rankID stays; later duplicates are only logged.
			if (dict.ContainsKey(obj.rankID))
			{
               	UnityEngine.Debug.LogError("RankTemplateVO 出现重复的ID " + obj.rankID);
			}
			else
			{
               	dict.Add(obj.rankID, obj);
			}

		}
	}

	public static RankTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Unknown rankIDs return null, and are logged only when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in RankTemplateVO");
		}
		return null;
	}
	#endregion

}
