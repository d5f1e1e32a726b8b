/// <summary>
/// Indexes the LotteryTemplateVO rows of one static table by ID. CreateArray allocates the array,
/// whose rows must be filled before Init runs. Init stores this object as the static instance and
/// rebuilds the static dictionary from the array. GetTemplateVO looks up that dictionary and
/// re-runs Init when Clear has nulled it.
/// </summary>
public class LotteryTemplateVODataCenter : StaticDataCenterBase {

	public LotteryTemplateVO[] array;
	#region Instance

	public static    LotteryTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  LotteryTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new LotteryTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, LotteryTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             LotteryTemplateVO obj=array[i];
			// Duplicate IDs are logged and skipped, so the earliest row keeps the key.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("LotteryTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static LotteryTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in LotteryTemplateVO");
		}
		return null;
	}
	#endregion

}
