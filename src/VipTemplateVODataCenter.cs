/// <summary>
/// Indexes the loaded VipTemplateVO rows by vipLv in a static dictionary, so the id given to
/// GetTemplateVO is a VIP level. Init sets the static instance and rebuilds the dictionary from the
/// array CreateArray returned. After Clear, the next lookup rebuilds it through that instance.
/// </summary>
public class VipTemplateVODataCenter : StaticDataCenterBase {

	public VipTemplateVO[] array;
	#region Instance

	public static    VipTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  VipTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new VipTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, VipTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             VipTemplateVO obj=array[i];
			// For a repeated level the first row stays and later ones are only logged.
			if (dict.ContainsKey(obj.vipLv))
			{
               	UnityEngine.Debug.LogError("VipTemplateVO 出现重复的ID " + obj.vipLv);
			}
			else
			{
               	dict.Add(obj.vipLv, obj);
			}

		}
	}

	public static VipTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// A missing level returns null; must only controls the log line.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in VipTemplateVO");
		}
		return null;
	}
	#endregion

}
