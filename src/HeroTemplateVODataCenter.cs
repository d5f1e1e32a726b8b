/// <summary>
/// Looks up hero templates by heroID from a static dictionary built by Init out of array. Clear
/// nulls the dictionary; the next GetTemplateVO rebuilds it through the registered instance.
/// </summary>
public class HeroTemplateVODataCenter : StaticDataCenterBase {

	public HeroTemplateVO[] array;
	#region Instance

	public static    HeroTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  HeroTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new HeroTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, HeroTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             HeroTemplateVO obj=array[i];
			// Only the first template for a heroID is kept; later ones are logged.
			if (dict.ContainsKey(obj.heroID))
			{
               	UnityEngine.Debug.LogError("HeroTemplateVO 出现重复的ID " + obj.heroID);
			}
			else
			{
               	dict.Add(obj.heroID, obj);
			}

		}
	}

	public static HeroTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// A missing id returns null, logged only when must is true.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in HeroTemplateVO");
		}
		return null;
	}
	#endregion

}
