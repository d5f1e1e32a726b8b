/*
 * Maps BattleChapterTemplateVO rows by ID. CreateArray provides the array, Init indexes it into a
 * dictionary shared by the class, and GetTemplateVO looks rows up. GetTemplateVO lazily rebuilds
 * the dictionary through the saved instance after Clear.
 */
using FengBao_StaticData;
public class BattleChapterTemplateVODataCenter : StaticDataCenterBase {

	public BattleChapterTemplateVO[] array;
	#region Instance

	public static    BattleChapterTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleChapterTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Allocates exactly arrayNum slots and hands back that same array as object[].
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleChapterTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Dropping the dictionary to null, not just emptying it, makes GetTemplateVO re-index on its
	/// next call.
	/// </summary>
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
			dict=new System.Collections.Generic.Dictionary<int, BattleChapterTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		foreach(BattleChapterTemplateVO obj in array)
		{
			// Each ID is indexed once. Later rows repeating an ID are reported in the log and left
			// out.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("BattleChapterTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	/// <summary>
	/// Works without an instance reference, relying on instance, which Init sets, for the lazy
	/// rebuild.
	/// </summary>
	public static BattleChapterTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleChapterTemplateVO");
		}
		return null;
	}
	#endregion

}
