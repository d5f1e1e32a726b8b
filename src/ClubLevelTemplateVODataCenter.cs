/// <summary>
/// Indexes ClubLevelTemplateVO rows by levelID in a static dictionary that Init builds from the
/// array CreateArray allocated. GetTemplateVO returns the row or null, logging the miss only when
/// must is true, and rebuilds the dictionary through instance after Clear.
/// </summary>
public class ClubLevelTemplateVODataCenter : StaticDataCenterBase {

	public ClubLevelTemplateVO[] array;
	#region Instance

	public static    ClubLevelTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubLevelTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// The array returned is the one kept in the field, so rows the caller writes into it are
	/// exactly what Init later indexes.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubLevelTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ClubLevelTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubLevelTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.levelID))
			{
               	UnityEngine.Debug.LogError("ClubLevelTemplateVO 出现重复的ID " + obj.levelID);
			}
			else
			{
               	dict.Add(obj.levelID, obj);
			}

		}
	}

	public static ClubLevelTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubLevelTemplateVO");
		}
		return null;
	}
	#endregion

}
