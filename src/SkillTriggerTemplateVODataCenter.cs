/// <summary>
/// Indexes SkillTriggerTemplateVO records by triggerId in a static dictionary shared by every
/// instance of this class. CreateArray allocates array at the given length and returns it as
/// object[], so elements placed through the result fill array. Init records this in instance and
/// refills dict; when a triggerId repeats, as in 4, 4, 5, the first record stays and one duplicate
/// error is logged. After Clear nulls dict, GetTemplateVO rebuilds it by calling instance.Init(),
/// so Init must have run once; unknown ids give null, logging an error only when must is true.
/// </summary>
public class SkillTriggerTemplateVODataCenter : StaticDataCenterBase {

	public SkillTriggerTemplateVO[] array;
	#region Instance

	public static    SkillTriggerTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SkillTriggerTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SkillTriggerTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SkillTriggerTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SkillTriggerTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.triggerId))
			{
               	UnityEngine.Debug.LogError("SkillTriggerTemplateVO 出现重复的ID " + obj.triggerId);
			}
			else
			{
               	dict.Add(obj.triggerId, obj);
			}

		}
	}

	public static SkillTriggerTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SkillTriggerTemplateVO");
		}
		return null;
	}
	#endregion

}
