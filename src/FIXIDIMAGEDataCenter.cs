/// <summary>
/// Indexes the FIXIDIMAGE rows in array by imageID in a static dictionary shared by all instances.
/// Clear nulls the dictionary, and GetTemplateVO then rebuilds it by calling Init on instance,
/// which an earlier Init sets.
/// </summary>
public class FIXIDIMAGEDataCenter : StaticDataCenterBase {

	public FIXIDIMAGE[] array;
	#region Instance

	public static    FIXIDIMAGEDataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  FIXIDIMAGE> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new FIXIDIMAGE[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, FIXIDIMAGE>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             FIXIDIMAGE obj=array[i];
			// A repeated imageID is logged, and the first row stays.
			if (dict.ContainsKey(obj.imageID))
			{
               	UnityEngine.Debug.LogError("FIXIDIMAGE 出现重复的ID " + obj.imageID);
			}
			else
			{
               	dict.Add(obj.imageID, obj);
			}

		}
	}

	public static FIXIDIMAGE GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// must false suppresses the log for a missing ID.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in FIXIDIMAGE");
		}
		return null;
	}
	#endregion

}
