/*
 * Keeps ArenaTemplateVO rows addressable by ID. CreateArray allocates the array, Init indexes
 * every row into a static dictionary, and GetTemplateVO returns a row from that dictionary.
 * GetTemplateVO first re-runs Init on the remembered instance if Clear has nulled the dictionary.
 */
using FengBao_StaticData;
public class ArenaTemplateVODataCenter : StaticDataCenterBase {

	public ArenaTemplateVO[] array;
	#region Instance

	public static    ArenaTemplateVODataCenter instance;
	/// <summary>
	/// This dictionary is static and shared, so only one set of rows is indexed at a time.
	/// </summary>
	private static  System.Collections.Generic.Dictionary<int ,  ArenaTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArenaTemplateVO[arrayNum];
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
	/// Reuses an existing dictionary by clearing it. It creates a new dictionary only when Clear or
	/// the initial state left it null.
	/// </summary>
	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ArenaTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArenaTemplateVO obj=array[i];
			// Duplicate IDs keep the first row and log the rest, so the dictionary never holds
			// more entries than there are distinct IDs.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArenaTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArenaTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		// Returns the indexed row for a known id; otherwise execution falls through to the
		// optional log and null.
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArenaTemplateVO");
		}
		return null;
	}
	#endregion

}
