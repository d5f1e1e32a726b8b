/// <summary>
/// Indexes GotoTemplateVO rows by gotoID in a static dictionary shared by every instance.
/// CreateArray allocates the array, and Init records this instance and rebuilds the index from
/// every slot. GetTemplateVO reads the index and rebuilds it lazily after Clear.
/// </summary>
public class GotoTemplateVODataCenter : StaticDataCenterBase {

	public GotoTemplateVO[] array;
	#region Instance

	public static    GotoTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  GotoTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new GotoTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, GotoTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             GotoTemplateVO obj=array[i];
			// The key is gotoID; a repeated value logs an error and keeps the earlier row.
			if (dict.ContainsKey(obj.gotoID))
			{
               	UnityEngine.Debug.LogError("GotoTemplateVO 出现重复的ID " + obj.gotoID);
			}
			else
			{
               	dict.Add(obj.gotoID, obj);
			}

		}
	}

	public static GotoTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// Requires instance to have been set by an earlier Init.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must set to false, a missing id returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in GotoTemplateVO");
		}
		return null;
	}
	#endregion

}
