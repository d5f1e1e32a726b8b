/// <summary>
/// Maps effectID to effect templates. Init fills a static dictionary from array keyed by effectID,
/// and Clear empties and nulls it. GetTemplateVO rebuilds the dictionary if it is null and returns
/// the matching template or null.
/// </summary>
public class EffectTemplateVODataCenter : StaticDataCenterBase {

	public EffectTemplateVO[] array;
	#region Instance

	public static    EffectTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  EffectTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new EffectTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, EffectTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             EffectTemplateVO obj=array[i];
			// A repeated effectID is logged and the first template stays.
			if (dict.ContainsKey(obj.effectID))
			{
               	UnityEngine.Debug.LogError("EffectTemplateVO 出现重复的ID " + obj.effectID);
			}
			else
			{
               	dict.Add(obj.effectID, obj);
			}

		}
	}

	public static EffectTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// The rebuild goes through instance, which the last Init run set.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in EffectTemplateVO");
		}
		return null;
	}
	#endregion

}
