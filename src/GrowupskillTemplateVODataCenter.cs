/// <summary>
/// Maps GrowupskillTemplateVO rows by ID. CreateArray allocates the array that Init later walks,
/// and Init stores this object as instance and fills the static dictionary. GetTemplateVO serves
/// lookups and calls Init again if the dictionary was cleared.
/// </summary>
public class GrowupskillTemplateVODataCenter : StaticDataCenterBase {

	public GrowupskillTemplateVO[] array;
	#region Instance

	public static    GrowupskillTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  GrowupskillTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new GrowupskillTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, GrowupskillTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             GrowupskillTemplateVO obj=array[i];
			// Duplicate IDs are reported, not overwritten: rows with IDs 4 and 4 leave the first
			// row indexed.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("GrowupskillTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static GrowupskillTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// Rebuilds the index lazily after Clear, using the array of the last initialised
			// instance.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in GrowupskillTemplateVO");
		}
		return null;
	}
	#endregion

}
