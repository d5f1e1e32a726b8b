/// <summary>
/// Indexes PlayerExpTemplateVO rows by lv, so GetTemplateVO takes a level: GetTemplateVO(10)
/// returns the row whose lv is 10. The static dictionary is rebuilt from array by Init, and lazily
/// when it is null.
/// </summary>
public class PlayerExpTemplateVODataCenter : StaticDataCenterBase {

	public PlayerExpTemplateVO[] array;
	#region Instance

	public static    PlayerExpTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  PlayerExpTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new PlayerExpTemplateVO[arrayNum];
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
		// A fresh dictionary is made only when none exists; otherwise the old one is emptied.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, PlayerExpTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             PlayerExpTemplateVO obj=array[i];
			// A repeated lv keeps the first row and logs the later one.
			if (dict.ContainsKey(obj.lv))
			{
               	UnityEngine.Debug.LogError("PlayerExpTemplateVO 出现重复的ID " + obj.lv);
			}
			else
			{
               	dict.Add(obj.lv, obj);
			}

		}
	}

	public static PlayerExpTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, an absent level yields null quietly.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in PlayerExpTemplateVO");
		}
		return null;
	}
	#endregion

}
