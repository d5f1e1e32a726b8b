/*
 * Turns the ArmyBossRewardTemplateVO row array into an ID-keyed dictionary. CreateArray allocates
 * the array, Init indexes it into static storage, and GetTemplateVO fetches rows. GetTemplateVO
 * re-runs Init on the remembered instance when Clear has discarded the dictionary.
 */
using FengBao_StaticData;
public class ArmyBossRewardTemplateVODataCenter : StaticDataCenterBase {

	public ArmyBossRewardTemplateVO[] array;
	#region Instance

	public static    ArmyBossRewardTemplateVODataCenter instance;
	/// <summary>
	/// Static and therefore shared. Clear and Init on any instance affect every GetTemplateVO
	/// caller.
	/// </summary>
	private static  System.Collections.Generic.Dictionary<int ,  ArmyBossRewardTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArmyBossRewardTemplateVO[arrayNum];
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
	/// Makes this object the one used for later lazy rebuilds, then indexes its array from scratch.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ArmyBossRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArmyBossRewardTemplateVO obj=array[i];
			// Rows whose ID is already present are logged and skipped. For example, three rows
			// with IDs 1, 2, 1 index two rows.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArmyBossRewardTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	/// <summary>
	/// Lookups are by the row's ID field. A miss returns null, with a log unless must is false.
	/// </summary>
	public static ArmyBossRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArmyBossRewardTemplateVO");
		}
		return null;
	}
	#endregion

}
