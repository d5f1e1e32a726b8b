/// <summary>
/// Indexes the error templates in array by errorCode in a static dictionary, so GetTemplateVO can
/// turn a code into its template. CreateArray allocates array for filling, Init builds the index,
/// and Clear drops it until the next lookup rebuilds it.
/// </summary>
public class ErrorTemplateVODataCenter : StaticDataCenterBase {

	public ErrorTemplateVO[] array;
	#region Instance

	public static    ErrorTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ErrorTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ErrorTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ErrorTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ErrorTemplateVO obj=array[i];
			// Codes are the keys; a duplicate code logs an error and the first row is kept.
			if (dict.ContainsKey(obj.errorCode))
			{
               	UnityEngine.Debug.LogError("ErrorTemplateVO 出现重复的ID " + obj.errorCode);
			}
			else
			{
               	dict.Add(obj.errorCode, obj);
			}

		}
	}

	public static ErrorTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ErrorTemplateVO");
		}
		return null;
	}
	#endregion

}
