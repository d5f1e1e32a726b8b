/// <summary>
/// Indexes HaremTemplateVO rows by heroID in a static dictionary. CreateArray allocates the array,
/// and Init records this instance and fills the index. GetTemplateVO looks rows up and reruns Init
/// when Clear has dropped the index.
/// </summary>
public class HaremTemplateVODataCenter : StaticDataCenterBase {

	public HaremTemplateVO[] array;
	#region Instance

	public static    HaremTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  HaremTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new HaremTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, HaremTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             HaremTemplateVO obj=array[i];
			// Rows are keyed by heroID; with heroIDs 2, 6, 2, the third row is logged as a
			// duplicate and left out.
			if (dict.ContainsKey(obj.heroID))
			{
               	UnityEngine.Debug.LogError("HaremTemplateVO 出现重复的ID " + obj.heroID);
			}
			else
			{
               	dict.Add(obj.heroID, obj);
			}

		}
	}

	public static HaremTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in HaremTemplateVO");
		}
		// Returns null for any id that is not indexed, whatever the value of must.
		return null;
	}
	#endregion

}
