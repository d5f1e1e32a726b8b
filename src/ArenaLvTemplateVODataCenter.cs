/*
 * Maps ArenaLvTemplateVO rows by ID. CreateArray allocates storage for the rows and Init indexes
 * them into a dictionary shared by the class. GetTemplateVO looks rows up there, calling Init on
 * the saved instance first if the dictionary has been cleared.
 */
using FengBao_StaticData;
public class ArenaLvTemplateVODataCenter : StaticDataCenterBase {

	public ArenaLvTemplateVO[] array;
	#region Instance

	public static    ArenaLvTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ArenaLvTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Returns the very array it stores, typed as object[] to match the base signature.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArenaLvTemplateVO[arrayNum];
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

	/// <summary>
	/// Init can run more than once. If dict exists it is emptied and refilled, so stale rows from
	/// an earlier array do not remain.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ArenaLvTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArenaLvTemplateVO obj=array[i];
			// For duplicate IDs the earliest row wins. Later rows with the same ID are reported
			// through the log and skipped.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArenaLvTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArenaLvTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false a miss is silent; with the default true it is logged. Both paths return
		// null.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArenaLvTemplateVO");
		}
		return null;
	}
	#endregion

}
