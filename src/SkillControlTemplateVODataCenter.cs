/// <summary>
/// Indexes SkillControlTemplateVO records by skillId in a static dictionary shared by every
/// instance of this class. CreateArray hands back array itself as object[], so whatever is stored
/// through that reference fills array. Init records this in instance, then creates or empties dict
/// and adds each element; with IDs 3, 3, 8 the first 3 and 8 are kept and one duplicate error is
/// logged. GetTemplateVO rebuilds a cleared dict through instance, which needs an earlier Init, and
/// returns null for unknown ids, logging only when must is true.
/// </summary>
public class SkillControlTemplateVODataCenter : StaticDataCenterBase {

	public SkillControlTemplateVO[] array;
	#region Instance

	public static    SkillControlTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SkillControlTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SkillControlTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SkillControlTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SkillControlTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.skillId))
			{
               	UnityEngine.Debug.LogError("SkillControlTemplateVO 出现重复的ID " + obj.skillId);
			}
			else
			{
               	dict.Add(obj.skillId, obj);
			}

		}
	}

	public static SkillControlTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SkillControlTemplateVO");
		}
		return null;
	}
	#endregion

}
