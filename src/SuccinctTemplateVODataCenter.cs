/// <summary>
/// Indexes SuccinctTemplateVO records by equipID in a static dictionary shared across instances.
/// CreateArray returns array itself as object[], so elements stored through the result fill array.
/// Init records this in instance and refills dict in array order; when equipID repeats, as in 20,
/// 20, 21, the first record stays and one error is logged. After Clear, GetTemplateVO rebuilds dict
/// via instance, so Init must have run once; unknown ids give null, logging only when must is true.
/// </summary>
public class SuccinctTemplateVODataCenter : StaticDataCenterBase {

	public SuccinctTemplateVO[] array;
	#region Instance

	public static    SuccinctTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SuccinctTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SuccinctTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SuccinctTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SuccinctTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.equipID))
			{
               	UnityEngine.Debug.LogError("SuccinctTemplateVO 出现重复的ID " + obj.equipID);
			}
			else
			{
               	dict.Add(obj.equipID, obj);
			}

		}
	}

	public static SuccinctTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SuccinctTemplateVO");
		}
		return null;
	}
	#endregion

}
