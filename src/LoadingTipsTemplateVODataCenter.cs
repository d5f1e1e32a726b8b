/// <summary>
/// Holds the LoadingTipsTemplateVO rows and looks them up by ID. CreateArray sizes the array, which
/// is filled elsewhere, and Init indexes it into a static dictionary that GetTemplateVO reads.
/// </summary>
public class LoadingTipsTemplateVODataCenter : StaticDataCenterBase {

	public LoadingTipsTemplateVO[] array;
	#region Instance

	public static    LoadingTipsTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  LoadingTipsTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new LoadingTipsTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, LoadingTipsTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             LoadingTipsTemplateVO obj=array[i];
			// On a duplicate ID the first row wins; each later one is logged and skipped.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("LoadingTipsTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static LoadingTipsTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// A null dictionary, as after Clear, is rebuilt here; this needs instance set by an
		// earlier Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in LoadingTipsTemplateVO");
		}
		return null;
	}
	#endregion

}
