/// <summary>
/// Maps OrnamentsTemplateVO rows by ornamentsID, so the id passed to GetTemplateVO is compared
/// against that field. The dictionary is static and rebuilt from array whenever Init runs or a
/// lookup finds it null.
/// </summary>
public class OrnamentsTemplateVODataCenter : StaticDataCenterBase {

	public OrnamentsTemplateVO[] array;
	#region Instance

	public static    OrnamentsTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  OrnamentsTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new OrnamentsTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Clear()
	{
		// Dropping the dictionary makes the next GetTemplateVO call Init again.
		if (dict!=null)
		{
			dict.Clear();
			dict=null;
		}
	}

	public override void Init()
	{
		instance=this;
		// An existing dictionary is reused but emptied, so rows from an earlier load do not
		// survive.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, OrnamentsTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             OrnamentsTemplateVO obj=array[i];
			// Keeps the first row for a repeated ornamentsID and logs the rest.
			if (dict.ContainsKey(obj.ornamentsID))
			{
               	UnityEngine.Debug.LogError("OrnamentsTemplateVO 出现重复的ID " + obj.ornamentsID);
			}
			else
			{
               	dict.Add(obj.ornamentsID, obj);
			}

		}
	}

	public static OrnamentsTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in OrnamentsTemplateVO");
		}
		return null;
	}
	#endregion

}
