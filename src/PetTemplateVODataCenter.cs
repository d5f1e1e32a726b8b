/// <summary>
/// Looks up PetTemplateVO rows by ID. Init copies array into a static dictionary, and GetTemplateVO
/// calls Init through instance when the dictionary is null, for example after Clear.
/// </summary>
public class PetTemplateVODataCenter : StaticDataCenterBase {

	public PetTemplateVO[] array;
	#region Instance

	public static    PetTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  PetTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new PetTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Clear()
	{
		// After this the next lookup rebuilds from array.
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
			dict=new System.Collections.Generic.Dictionary<int, PetTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             PetTemplateVO obj=array[i];
			// Only the first row per ID is stored; duplicates are logged.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("PetTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static PetTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Logging happens only when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in PetTemplateVO");
		}
		return null;
	}
	#endregion

}
