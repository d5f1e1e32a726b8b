/// <summary>
/// Provides lookup by ID over coinTemplateVO rows. The rows sit in a dictionary shared statically
/// across instances, and Init rebuilds it from the array CreateArray created.
/// </summary>
public class coinTemplateVODataCenter : StaticDataCenterBase {

	public coinTemplateVO[] array;
	#region Instance

	public static    coinTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  coinTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new coinTemplateVO[arrayNum];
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
		// The dictionary is created once and cleared on later calls, so each Init reflects only
		// the current array.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, coinTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             coinTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("coinTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static coinTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// After Clear the dictionary is null, and this branch rebuilds it through the instance
		// recorded by the last Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in coinTemplateVO");
		}
		return null;
	}
	#endregion

}
