/*
 * Indexes BattleLevelInfoVO rows by levelID. CreateArray allocates the array, Init builds a
 * class-wide dictionary from its rows, and GetTemplateVO retrieves entries. GetTemplateVO re-runs
 * Init on the saved instance whenever Clear has set the dictionary to null.
 */
using FengBao_StaticData;
public class BattleLevelInfoVODataCenter : StaticDataCenterBase {

	public BattleLevelInfoVO[] array;
	#region Instance

	public static    BattleLevelInfoVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleLevelInfoVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Returns the field's own array as object[], so elements stored through it become the rows
	/// Init indexes.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleLevelInfoVO[arrayNum];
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
	/// Records this instance for lazy rebuilds, then empties or creates the shared dictionary
	/// before indexing.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, BattleLevelInfoVO>();
		}
		else
		{
			dict.Clear();
		}

		foreach(BattleLevelInfoVO obj in array)
		{
			// The first row for each levelID is kept; for example levelIDs 10, 10 yield one entry
			// and one logged error.
			if (dict.ContainsKey(obj.levelID))
			{
               	UnityEngine.Debug.LogError("BattleLevelInfoVO 出现重复的ID " + obj.levelID);
			}
			else
			{
               	dict.Add(obj.levelID, obj);
			}

		}
	}

	public static BattleLevelInfoVO GetTemplateVO(int id, bool must = true)
	{
		// A null dict triggers a rebuild from the array of whichever instance last ran Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleLevelInfoVO");
		}
		return null;
	}
	#endregion

}
