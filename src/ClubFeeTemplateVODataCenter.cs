/// <summary>
/// Provides ClubFeeTemplateVO rows by feeID. CreateArray supplies the array the loader fills, and
/// Init indexes it into a static dictionary and records this object as instance. GetTemplateVO
/// reads that dictionary and returns null for an unknown id.
/// </summary>
public class ClubFeeTemplateVODataCenter : StaticDataCenterBase {

	public ClubFeeTemplateVO[] array;
	#region Instance

	public static    ClubFeeTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubFeeTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubFeeTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Sets dict to null rather than only emptying it, so the next GetTemplateVO call runs Init
	/// again on the last registered instance.
	/// </summary>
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
			dict=new System.Collections.Generic.Dictionary<int, ClubFeeTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubFeeTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.feeID))
			{
               	UnityEngine.Debug.LogError("ClubFeeTemplateVO 出现重复的ID " + obj.feeID);
			}
			else
			{
               	dict.Add(obj.feeID, obj);
			}

		}
	}

	public static ClubFeeTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubFeeTemplateVO");
		}
		return null;
	}
	#endregion

}
