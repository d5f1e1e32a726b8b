/*
 * Builds an ID index over AttributeBonusTemplateVO rows. CreateArray allocates the array, Init
 * fills a static dictionary from it, and GetTemplateVO serves lookups from the dictionary.
 * GetTemplateVO re-runs Init through the saved instance when Clear has dropped the dictionary.
 */
using FengBao_StaticData;
public class AttributeBonusTemplateVODataCenter : StaticDataCenterBase {

	public AttributeBonusTemplateVO[] array;
	#region Instance

	public static    AttributeBonusTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  AttributeBonusTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Returns the stored array itself, typed as object[] for the base class signature.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new AttributeBonusTemplateVO[arrayNum];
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

	/// <summary>
	/// Safe to call repeatedly in the sense that the shared dictionary is emptied before refilling,
	/// so entries always reflect the current array.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, AttributeBonusTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             AttributeBonusTemplateVO obj=array[i];
			// On a duplicate ID the existing mapping is left as is and the repeat is logged.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("AttributeBonusTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static AttributeBonusTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// The must flag only controls logging; the return value for a missing id is null either
		// way.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in AttributeBonusTemplateVO");
		}
		return null;
	}
	#endregion

}
