/*
 * Indexes ArmyBossRankingTemplateVO rows by ID for quick lookup. CreateArray creates the typed
 * array, Init fills a class-wide dictionary from it, and GetTemplateVO consults that dictionary.
 * GetTemplateVO rebuilds the dictionary through the last initialized instance when Clear has set
 * it to null.
 */
using FengBao_StaticData;
public class ArmyBossRankingTemplateVODataCenter : StaticDataCenterBase {

	public ArmyBossRankingTemplateVO[] array;
	#region Instance

	/// <summary>
	/// Set by Init. GetTemplateVO uses it to rebuild the shared dictionary after Clear.
	/// </summary>
	public static    ArmyBossRankingTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ArmyBossRankingTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArmyBossRankingTemplateVO[arrayNum];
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
	/// Indexing order follows array order, which matters only when IDs repeat.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ArmyBossRankingTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArmyBossRankingTemplateVO obj=array[i];
			// With duplicates, the first occurrence stays mapped and each later one produces one
			// error log.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArmyBossRankingTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	/// <summary>
	/// A static entry point, so callers need no instance. The lazy Init below supplies the
	/// dictionary when it is missing.
	/// </summary>
	public static ArmyBossRankingTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArmyBossRankingTemplateVO");
		}
		return null;
	}
	#endregion

}
