/*
 * Provides lookup of BattleGroupVO rows by groupID. CreateArray allocates the typed array, and
 * Init iterates it into a static dictionary. GetTemplateVO reads from the dictionary, rebuilding
 * it through the last initialized instance if Clear has cleared it.
 */
using FengBao_StaticData;
public class BattleGroupVODataCenter : StaticDataCenterBase {

	public BattleGroupVO[] array;
	#region Instance

	public static    BattleGroupVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleGroupVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// The field and the returned object[] reference one array, so filling either fills both.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleGroupVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, BattleGroupVO>();
		}
		else
		{
			dict.Clear();
		}

		foreach(BattleGroupVO obj in array)
		{
			// Keyed by groupID; the first row with a given groupID wins and duplicates are logged.
			if (dict.ContainsKey(obj.groupID))
			{
               	UnityEngine.Debug.LogError("BattleGroupVO 出现重复的ID " + obj.groupID);
			}
			else
			{
               	dict.Add(obj.groupID, obj);
			}

		}
	}

	/// <summary>
	/// Callers pass a groupID. For an unknown one they get null, plus an error log unless must is
	/// false.
	/// </summary>
	public static BattleGroupVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleGroupVO");
		}
		return null;
	}
	#endregion

}
