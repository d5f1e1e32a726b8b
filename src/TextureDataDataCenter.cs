/// <summary>
/// Maps TextureData rows to their textureID. CreateArray hands out the array that gets filled. Init
/// sets instance and refills the static dictionary from the array. GetTemplateVO looks IDs up
/// there, and lets instance rebuild the dictionary when Clear has dropped it.
/// </summary>
public class TextureDataDataCenter : StaticDataCenterBase {

	public TextureData[] array;
	#region Instance

	public static    TextureDataDataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  TextureData> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new TextureData[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, TextureData>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             TextureData obj=array[i];
			// Duplicates are reported and left out, so a lookup returns the earliest row for an
			// ID.
			if (dict.ContainsKey(obj.textureID))
			{
               	UnityEngine.Debug.LogError("TextureData 出现重复的ID " + obj.textureID);
			}
			else
			{
               	dict.Add(obj.textureID, obj);
			}

		}
	}

	/// <summary>
	/// Returns null when the ID is absent; must decides only whether that is logged.
	/// </summary>
	public static TextureData GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in TextureData");
		}
		return null;
	}
	#endregion

}
