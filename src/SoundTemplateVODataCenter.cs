/// <summary>
/// Indexes SoundTemplateVO records by soundID in a static dictionary that all instances share.
/// CreateArray returns array itself as object[], so elements stored through the result fill array.
/// Init sets instance to this and refills dict in array order; a repeated soundID such as 12, 12,
/// 13 keeps the first 12 and 13 and logs one duplicate. GetTemplateVO rebuilds dict through
/// instance after Clear, needing an earlier Init, and returns null for unknown ids, logging only
/// when must is true.
/// </summary>
public class SoundTemplateVODataCenter : StaticDataCenterBase {

	public SoundTemplateVO[] array;
	#region Instance

	public static    SoundTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  SoundTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new SoundTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, SoundTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             SoundTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.soundID))
			{
               	UnityEngine.Debug.LogError("SoundTemplateVO 出现重复的ID " + obj.soundID);
			}
			else
			{
               	dict.Add(obj.soundID, obj);
			}

		}
	}

	public static SoundTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in SoundTemplateVO");
		}
		return null;
	}
	#endregion

}
