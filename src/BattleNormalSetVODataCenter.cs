/*
 * Indexes BattleNormalSetVO rows by waveID. The rows come from the array CreateArray allocates,
 * and Init indexes them into a static dictionary. GetTemplateVO answers lookups from the
 * dictionary and rebuilds it through the stored instance after Clear.
 */
using FengBao_StaticData;
public class BattleNormalSetVODataCenter : StaticDataCenterBase {

	public BattleNormalSetVO[] array;
	#region Instance

	public static    BattleNormalSetVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleNormalSetVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// The same array is both stored and returned, so the caller's writes populate the field.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleNormalSetVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Only the shared index is discarded. The row array stays, ready for GetTemplateVO to rebuild
	/// from.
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
			dict=new System.Collections.Generic.Dictionary<int, BattleNormalSetVO>();
		}
		else
		{
			dict.Clear();
		}

		foreach(BattleNormalSetVO obj in array)
		{
			// The key is waveID. A repeated waveID keeps the first row and logs each later one.
			if (dict.ContainsKey(obj.waveID))
			{
               	UnityEngine.Debug.LogError("BattleNormalSetVO 出现重复的ID " + obj.waveID);
			}
			else
			{
               	dict.Add(obj.waveID, obj);
			}

		}
	}

	public static BattleNormalSetVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Leave must true to have misses logged; set it false when a missing waveID is expected.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleNormalSetVO");
		}
		return null;
	}
	#endregion

}
