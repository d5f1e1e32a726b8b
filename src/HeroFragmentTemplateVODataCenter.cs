/// <summary>
/// Indexes the hero fragment templates held in array by heroID so GetTemplateVO can look them up by
/// id. Init registers this object as the shared instance and rebuilds the static dictionary; Clear
/// drops it, and the next lookup then calls Init again on the registered instance.
/// </summary>
public class HeroFragmentTemplateVODataCenter : StaticDataCenterBase {

	public HeroFragmentTemplateVO[] array;
	#region Instance

	public static    HeroFragmentTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  HeroFragmentTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new HeroFragmentTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, HeroFragmentTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             HeroFragmentTemplateVO obj=array[i];
			// A repeated heroID is logged and skipped, so the first entry in array wins.
			if (dict.ContainsKey(obj.heroID))
			{
               	UnityEngine.Debug.LogError("HeroFragmentTemplateVO 出现重复的ID " + obj.heroID);
			}
			else
			{
               	dict.Add(obj.heroID, obj);
			}

		}
	}

	public static HeroFragmentTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false a missing id returns null silently.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in HeroFragmentTemplateVO");
		}
		return null;
	}
	#endregion

}
