/// <summary>
/// Keeps WarhighestRewardTemplateVO rows in a static ID-keyed dictionary, filled by Init from the
/// array CreateArray allocated and read through GetTemplateVO.
/// </summary>
public class WarhighestRewardTemplateVODataCenter : StaticDataCenterBase {

	public WarhighestRewardTemplateVO[] array;
	#region Instance

	public static    WarhighestRewardTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  WarhighestRewardTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new WarhighestRewardTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, WarhighestRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             WarhighestRewardTemplateVO obj=array[i];
			// When two rows share an ID, the first one stays and each later one is only logged;
			// IDs 3, 8, 3 leave two entries and one error.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("WarhighestRewardTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static WarhighestRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// A null dictionary, whether after Clear or before any Init, triggers a rebuild from the
		// last instance that ran Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in WarhighestRewardTemplateVO");
		}
		return null;
	}
	#endregion

}
