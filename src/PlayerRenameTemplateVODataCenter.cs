/// <summary>
/// Maps PlayerRenameTemplateVO rows by their num field. GetTemplateVO therefore expects a num
/// value, and it rebuilds the static map through instance if Clear has emptied it.
/// </summary>
public class PlayerRenameTemplateVODataCenter : StaticDataCenterBase {

	public PlayerRenameTemplateVO[] array;
	#region Instance

	public static    PlayerRenameTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  PlayerRenameTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new PlayerRenameTemplateVO[arrayNum];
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
		// Assigning instance here lets the static lookup rebuild from this object later.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, PlayerRenameTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             PlayerRenameTemplateVO obj=array[i];
			// The first row for each num is kept; duplicates are only logged.
			if (dict.ContainsKey(obj.num))
			{
               	UnityEngine.Debug.LogError("PlayerRenameTemplateVO 出现重复的ID " + obj.num);
			}
			else
			{
               	dict.Add(obj.num, obj);
			}

		}
	}

	public static PlayerRenameTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// An unknown num returns null, with a log only when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in PlayerRenameTemplateVO");
		}
		return null;
	}
	#endregion

}
