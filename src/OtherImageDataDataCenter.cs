/// <summary>
/// Serves OtherImageData rows keyed by imageID. Rows come from array; Init builds the static lookup
/// and GetTemplateVO uses it, building it first if Clear or nothing before has left it null.
/// </summary>
public class OtherImageDataDataCenter : StaticDataCenterBase {

	public OtherImageData[] array;
	#region Instance

	public static    OtherImageDataDataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  OtherImageData> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		// Replaces array on each call, so a later Init sees only these rows.
		array= new OtherImageData[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, OtherImageData>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             OtherImageData obj=array[i];
			// Duplicate imageID values keep the first row; later ones are logged and skipped.
			if (dict.ContainsKey(obj.imageID))
			{
               	UnityEngine.Debug.LogError("OtherImageData 出现重复的ID " + obj.imageID);
			}
			else
			{
               	dict.Add(obj.imageID, obj);
			}

		}
	}

	public static OtherImageData GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Passing must as false turns a miss into a silent null.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in OtherImageData");
		}
		return null;
	}
	#endregion

}
