/// <summary>
/// Holds the InstanceMarkTemplateVO rows and looks them up by instanceID. CreateArray sizes the
/// array, which is then filled elsewhere, and Init indexes it into a static dictionary that
/// GetTemplateVO reads.
/// </summary>
public class InstanceMarkTemplateVODataCenter : StaticDataCenterBase {

	public InstanceMarkTemplateVO[] array;
	#region Instance

	public static    InstanceMarkTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  InstanceMarkTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new InstanceMarkTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, InstanceMarkTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             InstanceMarkTemplateVO obj=array[i];
			// On a duplicate instanceID the first row is kept and later ones are only logged.
			if (dict.ContainsKey(obj.instanceID))
			{
               	UnityEngine.Debug.LogError("InstanceMarkTemplateVO 出现重复的ID " + obj.instanceID);
			}
			else
			{
               	dict.Add(obj.instanceID, obj);
			}

		}
	}

	public static InstanceMarkTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// After Clear the dictionary is rebuilt from the array here; instance must already be set
		// by an earlier Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in InstanceMarkTemplateVO");
		}
		return null;
	}
	#endregion

}
