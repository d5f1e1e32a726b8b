/// <summary>
/// Builds a lookup of ThanksTemplateVO rows keyed by thanksID. CreateArray sizes the array that is
/// filled afterwards. Init makes this object the static instance and rebuilds the dictionary from
/// the array. GetTemplateVO serves lookups and asks instance to rebuild when Clear has set the
/// dictionary to null.
/// </summary>
public class ThanksTemplateVODataCenter : StaticDataCenterBase {

	public ThanksTemplateVO[] array;
	#region Instance

	public static    ThanksTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ThanksTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ThanksTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ThanksTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ThanksTemplateVO obj=array[i];
			// The first row keeps a repeated thanksID; later rows with it are only logged.
			if (dict.ContainsKey(obj.thanksID))
			{
               	UnityEngine.Debug.LogError("ThanksTemplateVO 出现重复的ID " + obj.thanksID);
			}
			else
			{
               	dict.Add(obj.thanksID, obj);
			}

		}
	}

	/// <summary>
	/// An unknown ID always yields null; the error log appears only while must is true.
	/// </summary>
	public static ThanksTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ThanksTemplateVO");
		}
		return null;
	}
	#endregion

}
