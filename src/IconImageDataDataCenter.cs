/// <summary>
/// Indexes icon image entries from array by imageID, unlike the hero template centers, which key on
/// heroID. Init sets instance and rebuilds the static dictionary; GetTemplateVO rebuilds it lazily
/// after Clear.
/// </summary>
public class IconImageDataDataCenter : StaticDataCenterBase {

	public IconImageData[] array;
	#region Instance

	public static    IconImageDataDataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  IconImageData> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new IconImageData[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, IconImageData>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             IconImageData obj=array[i];
			// A repeated imageID is logged and the first entry kept.
			if (dict.ContainsKey(obj.imageID))
			{
               	UnityEngine.Debug.LogError("IconImageData 出现重复的ID " + obj.imageID);
			}
			else
			{
               	dict.Add(obj.imageID, obj);
			}

		}
	}

	public static IconImageData GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false a missing id gives null without a log.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in IconImageData");
		}
		return null;
	}
	#endregion

}
