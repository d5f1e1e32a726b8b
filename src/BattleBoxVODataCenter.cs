/*
 * Indexes BattleBoxVO rows by waveID. CreateArray allocates the rows, and Init walks them with
 * foreach into a static dictionary. GetTemplateVO reads that dictionary and calls Init on the
 * stored instance when Clear has nulled it.
 */
using FengBao_StaticData;
public class BattleBoxVODataCenter : StaticDataCenterBase {

	public BattleBoxVO[] array;
	#region Instance

	public static    BattleBoxVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleBoxVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Because the returned object[] is the field's own array, elements written through it are what
	/// Init later indexes.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleBoxVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, BattleBoxVO>();
		}
		else
		{
			dict.Clear();
		}

		// The key is waveID, so ids passed to GetTemplateVO are waveID values.
		foreach(BattleBoxVO obj in array)
		{
			// Two rows sharing a waveID leave the first indexed and log the second.
			if (dict.ContainsKey(obj.waveID))
			{
               	UnityEngine.Debug.LogError("BattleBoxVO 出现重复的ID " + obj.waveID);
			}
			else
			{
               	dict.Add(obj.waveID, obj);
			}

		}
	}

	/// <summary>
	/// Any miss returns null, and an error is logged unless must is false.
	/// </summary>
	public static BattleBoxVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleBoxVO");
		}
		return null;
	}
	#endregion

}
