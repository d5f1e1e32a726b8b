/// <summary>
/// Maps functionID to ClubFunctionTemplateVO rows. The loader fills the array from CreateArray and
/// calls Init, which records this object as instance and indexes every row, logging and skipping a
/// repeated functionID. GetTemplateVO serves lookups and rebuilds the index after Clear.
/// </summary>
public class ClubFunctionTemplateVODataCenter : StaticDataCenterBase {

	public ClubFunctionTemplateVO[] array;
	#region Instance

	public static    ClubFunctionTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubFunctionTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubFunctionTemplateVO[arrayNum];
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
		// An existing dictionary is cleared and reused, so calling Init twice rebuilds from the
		// current array without leaving stale rows.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ClubFunctionTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubFunctionTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.functionID))
			{
               	UnityEngine.Debug.LogError("ClubFunctionTemplateVO 出现重复的ID " + obj.functionID);
			}
			else
			{
               	dict.Add(obj.functionID, obj);
			}

		}
	}

	public static ClubFunctionTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubFunctionTemplateVO");
		}
		return null;
	}
	#endregion

}
