/// <summary>
/// Holds the JobTemplateVO rows and looks them up by jobID. CreateArray sizes the array, which is
/// filled elsewhere, and Init indexes it into a static dictionary that GetTemplateVO reads.
/// </summary>
public class JobTemplateVODataCenter : StaticDataCenterBase {

	public JobTemplateVO[] array;
	#region Instance

	public static    JobTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  JobTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new JobTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, JobTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             JobTemplateVO obj=array[i];
			// A repeated jobID keeps the first row; later ones are only logged.
			if (dict.ContainsKey(obj.jobID))
			{
               	UnityEngine.Debug.LogError("JobTemplateVO 出现重复的ID " + obj.jobID);
			}
			else
			{
               	dict.Add(obj.jobID, obj);
			}

		}
	}

	public static JobTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// After Clear, the first lookup rebuilds the dictionary from array; instance must already
		// be set.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in JobTemplateVO");
		}
		return null;
	}
	#endregion

}
