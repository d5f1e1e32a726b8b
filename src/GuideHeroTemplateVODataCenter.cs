/// <summary>
/// Indexes GuideHeroTemplateVO rows by heroID in a static dictionary. Init builds the index from
/// the array that CreateArray allocated. GetTemplateVO answers lookups and first rebuilds the index
/// when Clear has set it to null.
/// </summary>
public class GuideHeroTemplateVODataCenter : StaticDataCenterBase {

	public GuideHeroTemplateVO[] array;
	#region Instance

	public static    GuideHeroTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  GuideHeroTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new GuideHeroTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, GuideHeroTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             GuideHeroTemplateVO obj=array[i];
			// The key is heroID, so callers of GetTemplateVO pass a hero id; a repeat logs an
			// error and is skipped.
			if (dict.ContainsKey(obj.heroID))
			{
               	UnityEngine.Debug.LogError("GuideHeroTemplateVO 出现重复的ID " + obj.heroID);
			}
			else
			{
               	dict.Add(obj.heroID, obj);
			}

		}
	}

	public static GuideHeroTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in GuideHeroTemplateVO");
		}
		return null;
	}
	#endregion

}
