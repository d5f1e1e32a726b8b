/// <summary>
/// Keeps PetLuckyValueTemplateVO rows in array and looks them up by ID through a static dictionary.
/// Init builds it, Clear discards it, and GetTemplateVO rebuilds it through instance when needed.
/// </summary>
public class PetLuckyValueTemplateVODataCenter : StaticDataCenterBase {

	public PetLuckyValueTemplateVO[] array;
	#region Instance

	public static    PetLuckyValueTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  PetLuckyValueTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new PetLuckyValueTemplateVO[arrayNum];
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
		// Creates the dictionary on first load and empties it on later loads instead of allocating
		// again.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, PetLuckyValueTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             PetLuckyValueTemplateVO obj=array[i];
			// When two rows share an ID, the first wins and the second is logged.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("PetLuckyValueTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static PetLuckyValueTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Misses return null; must only controls the error log.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in PetLuckyValueTemplateVO");
		}
		return null;
	}
	#endregion

}
