/// <summary>
/// Keeps the club constant template rows that the loader places in the array through CreateArray,
/// and indexes them by clubConstID in a static dictionary when Init runs. GetTemplateVO looks up a
/// row, rebuilding the index after Clear, and returns null for a missing ID. When must is true, it
/// also logs the missing ID.
/// </summary>
public class ClubConstantTemplateVODataCenter : StaticDataCenterBase {

	public ClubConstantTemplateVO[] array;
	#region Instance

	public static    ClubConstantTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubConstantTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubConstantTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, ClubConstantTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubConstantTemplateVO obj=array[i];
			// When a clubConstID repeats, the duplicate is logged and dropped, so the first row
			// with that ID is the one kept.
			if (dict.ContainsKey(obj.clubConstID))
			{
               	UnityEngine.Debug.LogError("ClubConstantTemplateVO 出现重复的ID " + obj.clubConstID);
			}
			else
			{
               	dict.Add(obj.clubConstID, obj);
			}

		}
	}

	public static ClubConstantTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// Depends on the instance that the last Init stored, so Init must have run once before
			// this lookup.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubConstantTemplateVO");
		}
		return null;
	}
	#endregion

}
