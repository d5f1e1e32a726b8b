/// <summary>
/// Indexes SceneInteractiveTemplateVO rows by sceneID in a static dictionary. CreateArray allocates
/// array for the loader, and Init indexes its rows. GetTemplateVO reads the dictionary, rebuilding
/// it through instance.Init when Clear has set it to null. That needs instance from an earlier
/// Init.
/// </summary>
public class SceneInteractiveTemplateVODataCenter : StaticDataCenterBase {

	public SceneInteractiveTemplateVO[] array;
	#region Instance

	public static    SceneInteractiveTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SceneInteractiveTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SceneInteractiveTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SceneInteractiveTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SceneInteractiveTemplateVO obj=array[i];
			// One row per sceneID; if two rows share a sceneID, the second is logged and ignored.
			if (dict.ContainsKey(obj.sceneID))
			{
               	UnityEngine.Debug.LogError("SceneInteractiveTemplateVO 出现重复的ID " + obj.sceneID);
			}
			else
			{
               	dict.Add(obj.sceneID, obj);
			}

		}
	}

	public static SceneInteractiveTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		// The id passed in is a sceneID, since that is the key Init used.
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SceneInteractiveTemplateVO");
		}
		return null;
	}
	#endregion

}
