/// <summary>
/// Indexes SkillBuffTemplateVO records by buffId in a static dictionary shared by every instance of
/// this class. CreateArray returns array itself as object[], so elements written through the
/// returned array fill array. Init stores this in instance and rebuilds dict; for IDs 5, 5, 7 it
/// keeps the first 5 plus 7 and logs one duplicate error. After Clear nulls dict, GetTemplateVO
/// rebuilds it through instance, so Init must have run once; an unknown id returns null and logs
/// only when must is true.
/// </summary>
public class SkillBuffTemplateVODataCenter : StaticDataCenterBase {

	public SkillBuffTemplateVO[] array;
	#region Instance

	public static    SkillBuffTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SkillBuffTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SkillBuffTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SkillBuffTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SkillBuffTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.buffId))
			{
               	UnityEngine.Debug.LogError("SkillBuffTemplateVO 出现重复的ID " + obj.buffId);
			}
			else
			{
               	dict.Add(obj.buffId, obj);
			}

		}
	}

	public static SkillBuffTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SkillBuffTemplateVO");
		}
		return null;
	}
	#endregion

}
