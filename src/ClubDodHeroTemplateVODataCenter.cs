/// <summary>
/// Looks up ClubDodHeroTemplateVO rows by numid. Init fills a static dictionary from the array that
/// CreateArray made and the loader filled, keeping the first row for a repeated numid and logging
/// the rest. GetTemplateVO rebuilds that dictionary through instance when Clear has dropped it.
/// </summary>
public class ClubDodHeroTemplateVODataCenter : StaticDataCenterBase {

	public ClubDodHeroTemplateVO[] array;
	#region Instance

	public static    ClubDodHeroTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubDodHeroTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubDodHeroTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ClubDodHeroTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubDodHeroTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.numid))
			{
               	UnityEngine.Debug.LogError("ClubDodHeroTemplateVO 出现重复的ID " + obj.numid);
			}
			else
			{
               	dict.Add(obj.numid, obj);
			}

		}
	}

	/// <summary>
	/// Unknown ids return null whatever must is; must only decides whether the miss is logged, so
	/// callers passing false must test for null.
	/// </summary>
	public static ClubDodHeroTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubDodHeroTemplateVO");
		}
		return null;
	}
	#endregion

}
