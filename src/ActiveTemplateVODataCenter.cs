/*
 * Loads ActiveTemplateVO rows into a lookup keyed by id. CreateArray allocates the row array. Init
 * indexes that array into a static dictionary. GetTemplateVO reads from the dictionary, and if
 * Clear has dropped it, rebuilds it first through the most recently initialized instance.
 */
using FengBao_StaticData;
public class ActiveTemplateVODataCenter : StaticDataCenterBase {

	public ActiveTemplateVO[] array;
	#region Instance

	public static    ActiveTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ActiveTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// The array object returned here is the same one stored in the field, so elements written
	/// through the returned object[] end up in array.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new ActiveTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ActiveTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ActiveTemplateVO obj=array[i];
			// When an id repeats, the first row is kept and each later one is only logged. For
			// example, ids 5, 7, 5 give a dictionary with two entries.
			if (dict.ContainsKey(obj.id))
			{
               	UnityEngine.Debug.LogError("ActiveTemplateVO 出现重复的ID " + obj.id);
			}
			else
			{
               	dict.Add(obj.id, obj);
			}

		}
	}

	public static ActiveTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must set to false, an id that is not present returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ActiveTemplateVO");
		}
		return null;
	}
	#endregion

}
