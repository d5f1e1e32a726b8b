/// <summary>
/// Holds the club template rows and looks them up by clubLevel. CreateArray allocates the array
/// that the caller fills, Init indexes that array into a static dictionary shared by every lookup,
/// and GetTemplateVO reads the dictionary, first rebuilding it through instance whenever Clear has
/// nulled it or Init has not yet run.
/// </summary>
public class ClubTemplateVODataCenter : StaticDataCenterBase {

	public ClubTemplateVO[] array;
	#region Instance

	public static    ClubTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ClubTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubTemplateVO obj=array[i];
			// With a repeated clubLevel, the first row stays indexed and each later row is only
			// logged.
			if (dict.ContainsKey(obj.clubLevel))
			{
               	UnityEngine.Debug.LogError("ClubTemplateVO 出现重复的ID " + obj.clubLevel);
			}
			else
			{
               	dict.Add(obj.clubLevel, obj);
			}

		}
	}

	public static ClubTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubTemplateVO");
		}
		return null;
	}
	#endregion

}
