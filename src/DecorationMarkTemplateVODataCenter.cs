/// <summary>
/// Indexes decoration mark templates by instanceID, so the id passed to GetTemplateVO is matched
/// against instanceID. Init builds the static dictionary from array, Clear drops it, and lookups
/// rebuild it whenever it is null.
/// </summary>
public class DecorationMarkTemplateVODataCenter : StaticDataCenterBase {

	public DecorationMarkTemplateVO[] array;
	#region Instance

	public static    DecorationMarkTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  DecorationMarkTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new DecorationMarkTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, DecorationMarkTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             DecorationMarkTemplateVO obj=array[i];
			// Rows sharing an instanceID keep the first; the rest are logged and left out.
			if (dict.ContainsKey(obj.instanceID))
			{
               	UnityEngine.Debug.LogError("DecorationMarkTemplateVO 出现重复的ID " + obj.instanceID);
			}
			else
			{
               	dict.Add(obj.instanceID, obj);
			}

		}
	}

	public static DecorationMarkTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Setting must to false suppresses only the log; null is still returned.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in DecorationMarkTemplateVO");
		}
		return null;
	}
	#endregion

}
