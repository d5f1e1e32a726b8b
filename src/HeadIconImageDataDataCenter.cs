/// <summary>
/// Indexes HeadIconImageData rows by imageID in a static dictionary. Init sets instance and builds
/// the index from the array allocated by CreateArray. GetTemplateVO answers lookups and first
/// rebuilds the index if Clear has nulled it.
/// </summary>
public class HeadIconImageDataDataCenter : StaticDataCenterBase {

	public HeadIconImageData[] array;
	#region Instance

	public static    HeadIconImageDataDataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  HeadIconImageData> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new HeadIconImageData[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Clear()
	{
		// Clear only drops the index; the array and instance stay, which is what lets a later
		// lookup rebuild it.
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
			dict=new System.Collections.Generic.Dictionary<int, HeadIconImageData>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             HeadIconImageData obj=array[i];
			// A repeated imageID logs an error and keeps the first row.
			if (dict.ContainsKey(obj.imageID))
			{
               	UnityEngine.Debug.LogError("HeadIconImageData 出现重复的ID " + obj.imageID);
			}
			else
			{
               	dict.Add(obj.imageID, obj);
			}

		}
	}

	public static HeadIconImageData GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in HeadIconImageData");
		}
		return null;
	}
	#endregion

}
