/*
 * Builds an ID-keyed index of ArenaRewardTemplateVO rows. The row array comes from CreateArray,
 * Init turns it into a static dictionary, and GetTemplateVO reads that dictionary. If Clear has
 * removed the dictionary, GetTemplateVO first re-runs Init through the stored instance.
 */
using FengBao_StaticData;
public class ArenaRewardTemplateVODataCenter : StaticDataCenterBase {

	public ArenaRewardTemplateVO[] array;
	#region Instance

	public static    ArenaRewardTemplateVODataCenter instance;
	/// <summary>
	/// The dictionary is static and shared by the class. The instance field records which object
	/// lookups use to rebuild it.
	/// </summary>
	private static  System.Collections.Generic.Dictionary<int ,  ArenaRewardTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArenaRewardTemplateVO[arrayNum];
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
	/// Records this object as instance before indexing, so later lazy rebuilds from GetTemplateVO
	/// use this array.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ArenaRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArenaRewardTemplateVO obj=array[i];
			// Only the first row for each ID is indexed. For example, rows with IDs 3, 3, 4 leave
			// entries for 3 and 4 and one logged error.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArenaRewardTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArenaRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// This lazy path relies on instance having been set by an earlier Init call.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArenaRewardTemplateVO");
		}
		return null;
	}
	#endregion

}
