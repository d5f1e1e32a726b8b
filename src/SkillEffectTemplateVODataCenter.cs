/// <summary>
/// Indexes SkillEffectTemplateVO records by effectId in a static dictionary that all instances
/// share. CreateArray returns array itself typed as object[], so elements assigned through the
/// result populate array. Init sets instance to this, reuses or creates dict, and adds elements in
/// array order; a repeated effectId keeps the earlier record and logs an error, so IDs 2, 4, 2
/// leave two entries. GetTemplateVO re-runs Init through instance whenever Clear has nulled dict,
/// so instance must already be set; a missing id yields null, with an error only when must is true.
/// </summary>
public class SkillEffectTemplateVODataCenter : StaticDataCenterBase {

	public SkillEffectTemplateVO[] array;
	#region Instance

	public static    SkillEffectTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SkillEffectTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SkillEffectTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SkillEffectTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SkillEffectTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.effectId))
			{
               	UnityEngine.Debug.LogError("SkillEffectTemplateVO 出现重复的ID " + obj.effectId);
			}
			else
			{
               	dict.Add(obj.effectId, obj);
			}

		}
	}

	public static SkillEffectTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SkillEffectTemplateVO");
		}
		return null;
	}
	#endregion

}
