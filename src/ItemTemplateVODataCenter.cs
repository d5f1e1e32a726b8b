/// <summary>
/// Holds the ItemTemplateVO rows and looks them up by itmeID. CreateArray sizes the array, which is
/// filled elsewhere, and Init indexes it into a static dictionary that GetTemplateVO reads.
/// </summary>
public class ItemTemplateVODataCenter : StaticDataCenterBase {

	public ItemTemplateVO[] array;
	#region Instance

	public static    ItemTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ItemTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ItemTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ItemTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ItemTemplateVO obj=array[i];
			// A repeated itmeID keeps the first row; later ones are only logged.
			if (dict.ContainsKey(obj.itmeID))
			{
               	UnityEngine.Debug.LogError("ItemTemplateVO 出现重复的ID " + obj.itmeID);
			}
			else
			{
               	dict.Add(obj.itmeID, obj);
			}

		}
	}

	public static ItemTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// A missing id returns null either way; must only decides whether an error is logged.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ItemTemplateVO");
		}
		return null;
	}
	#endregion

}
