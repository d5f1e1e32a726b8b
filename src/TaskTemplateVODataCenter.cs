/// <summary>
/// Indexes the TaskTemplateVO rows by taskID. CreateArray allocates the array that is filled
/// elsewhere. Init records this object as instance and rebuilds the shared static dictionary from
/// that array. GetTemplateVO reads the dictionary and, after a Clear, rebuilds it through instance.
/// </summary>
public class TaskTemplateVODataCenter : StaticDataCenterBase {

	public TaskTemplateVO[] array;
	#region Instance

	public static    TaskTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  TaskTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new TaskTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, TaskTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             TaskTemplateVO obj=array[i];
			// A repeated taskID is logged and skipped, so the first row with that ID is the one
			// found.
			if (dict.ContainsKey(obj.taskID))
			{
               	UnityEngine.Debug.LogError("TaskTemplateVO 出现重复的ID " + obj.taskID);
			}
			else
			{
               	dict.Add(obj.taskID, obj);
			}

		}
	}

	public static TaskTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing ID returns null silently; otherwise it also logs an error.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in TaskTemplateVO");
		}
		return null;
	}
	#endregion

}
