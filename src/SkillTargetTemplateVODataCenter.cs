/// <summary>
/// Indexes SkillTargetTemplateVO records by targetId in a static dictionary shared across
/// instances. CreateArray allocates array at the requested length and returns that same array as
/// object[], so writes through the result fill array. Init stores this in instance, clears or
/// creates dict, and adds each element; a repeat such as IDs 9, 9, 1 keeps the first 9 and 1 and
/// logs one duplicate. Once Clear has nulled dict, GetTemplateVO calls instance.Init() to rebuild
/// it, so Init must have run before; unknown ids return null and log only when must is true.
/// </summary>
public class SkillTargetTemplateVODataCenter : StaticDataCenterBase {

	public SkillTargetTemplateVO[] array;
	#region Instance

	public static    SkillTargetTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SkillTargetTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SkillTargetTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SkillTargetTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SkillTargetTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.targetId))
			{
               	UnityEngine.Debug.LogError("SkillTargetTemplateVO 出现重复的ID " + obj.targetId);
			}
			else
			{
               	dict.Add(obj.targetId, obj);
			}

		}
	}

	public static SkillTargetTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SkillTargetTemplateVO");
		}
		return null;
	}
	#endregion

}
