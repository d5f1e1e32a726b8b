/// <summary>
/// Keeps the equipment templates in array and indexes them by equipID in a static dictionary for
/// the static GetTemplateVO. Init sets instance and rebuilds the index; after Clear, the next
/// lookup calls Init again through instance, so Init must have run once before.
/// </summary>
public class EquipTemplateVODataCenter : StaticDataCenterBase {

	public EquipTemplateVO[] array;
	#region Instance

	public static    EquipTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  EquipTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new EquipTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, EquipTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             EquipTemplateVO obj=array[i];
			// The key is equipID; a repeated one is logged and only its first row is kept.
			if (dict.ContainsKey(obj.equipID))
			{
               	UnityEngine.Debug.LogError("EquipTemplateVO 出现重复的ID " + obj.equipID);
			}
			else
			{
               	dict.Add(obj.equipID, obj);
			}

		}
	}

	public static EquipTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing ID returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in EquipTemplateVO");
		}
		return null;
	}
	#endregion

}
