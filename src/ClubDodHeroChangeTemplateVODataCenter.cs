/// <summary>
/// Indexes ClubDodHeroChangeTemplateVO rows by their num field. A loader gets the array from
/// CreateArray, fills it and calls Init, which records this object as instance and rebuilds the
/// shared static dictionary. Clear sets that dictionary to null, and the next GetTemplateVO call
/// rebuilds it from instance's array before looking up.
/// </summary>
public class ClubDodHeroChangeTemplateVODataCenter : StaticDataCenterBase {

	public ClubDodHeroChangeTemplateVO[] array;
	#region Instance

	public static    ClubDodHeroChangeTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubDodHeroChangeTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubDodHeroChangeTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ClubDodHeroChangeTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubDodHeroChangeTemplateVO obj=array[i];
			// With nums 5, 7, 5 the dictionary ends with two entries: the first 5 is kept and the
			// second only logs an error.
			if (dict.ContainsKey(obj.num))
			{
               	UnityEngine.Debug.LogError("ClubDodHeroChangeTemplateVO 出现重复的ID " + obj.num);
			}
			else
			{
               	dict.Add(obj.num, obj);
			}

		}
	}

	public static ClubDodHeroChangeTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubDodHeroChangeTemplateVO");
		}
		return null;
	}
	#endregion

}
