/// <summary>
/// Indexes ShareTemplateVO rows by taskID in a static dictionary. CreateArray allocates array for
/// the loader, and Init builds the index. GetTemplateVO reads the index, and after Clear it
/// rebuilds the index through instance.Init. instance is assigned only inside Init, so one Init
/// must precede lookups.
/// </summary>
public class ShareTemplateVODataCenter : StaticDataCenterBase {

	public ShareTemplateVO[] array;
	#region Instance

	public static    ShareTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ShareTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ShareTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ShareTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ShareTemplateVO obj=array[i];
			// taskID is the unique key; a repeated taskID keeps the first row.
			if (dict.ContainsKey(obj.taskID))
			{
               	UnityEngine.Debug.LogError("ShareTemplateVO 出现重复的ID " + obj.taskID);
			}
			else
			{
               	dict.Add(obj.taskID, obj);
			}

		}
	}

	public static ShareTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		// Callers pass a taskID as id.
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ShareTemplateVO");
		}
		return null;
	}
	#endregion

}
