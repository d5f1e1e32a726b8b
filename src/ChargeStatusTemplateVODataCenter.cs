/*
 * Indexes ChargeStatusTemplateVO rows by ID. CreateArray allocates the array that Init later
 * walks. Init points the static instance at this object and rebuilds the shared dictionary,
 * logging repeated IDs instead of adding them. GetTemplateVO looks an ID up and re-runs Init when
 * Clear has left the dictionary null.
 */
using FengBao_StaticData;

public class ChargeStatusTemplateVODataCenter : StaticDataCenterBase {

	public ChargeStatusTemplateVO[] array;
	#region Instance

	public static    ChargeStatusTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ChargeStatusTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ChargeStatusTemplateVO[arrayNum];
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
		// Set before the dictionary is built, so a later lazy rebuild in GetTemplateVO uses this
		// object's array.
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ChargeStatusTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ChargeStatusTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ChargeStatusTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ChargeStatusTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// For an unknown ID, null is returned whether or not must is set; must only controls the
		// log line.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ChargeStatusTemplateVO");
		}
		return null;
	}
	#endregion

}
