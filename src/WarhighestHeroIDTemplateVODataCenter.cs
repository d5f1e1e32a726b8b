/// <summary>
/// Indexes WarhighestHeroIDTemplateVO rows by ID in a static dictionary. CreateArray hands out the
/// typed array to be filled, and Init builds the dictionary from it and records this object as
/// instance. GetTemplateVO looks rows up and rebuilds from instance if Clear has dropped the
/// dictionary. Unknown IDs return null, with an error logged only when must is true.
/// </summary>
public class WarhighestHeroIDTemplateVODataCenter : StaticDataCenterBase {

	public WarhighestHeroIDTemplateVO[] array;
	#region Instance

	public static    WarhighestHeroIDTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  WarhighestHeroIDTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new WarhighestHeroIDTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, WarhighestHeroIDTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             WarhighestHeroIDTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("WarhighestHeroIDTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static WarhighestHeroIDTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in WarhighestHeroIDTemplateVO");
		}
		return null;
	}
	#endregion

}
