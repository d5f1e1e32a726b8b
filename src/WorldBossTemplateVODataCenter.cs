/// <summary>
/// Static ID index over WorldBossTemplateVO rows: CreateArray allocates the array, Init turns it
/// into the dictionary and sets instance, and GetTemplateVO reads from it.
/// </summary>
public class WorldBossTemplateVODataCenter : StaticDataCenterBase {

	public WorldBossTemplateVO[] array;
	#region Instance

	public static    WorldBossTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  WorldBossTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new WorldBossTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Clear releases the dictionary but keeps array and instance, so the next GetTemplateVO
	/// rebuilds the same rows.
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
			dict=new System.Collections.Generic.Dictionary<int, WorldBossTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             WorldBossTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("WorldBossTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static WorldBossTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		// Unknown IDs fall through to a null return; must only decides whether an error is logged.
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in WorldBossTemplateVO");
		}
		return null;
	}
	#endregion

}
