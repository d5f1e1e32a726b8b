/*
 * Provides ID lookup for ArmyBossBuyTemplateVO rows. CreateArray allocates the rows, Init builds a
 * static dictionary from them, and GetTemplateVO reads it. After Clear nulls the dictionary, the
 * next lookup triggers Init again on the saved instance.
 */
using FengBao_StaticData;
public class ArmyBossBuyTemplateVODataCenter : StaticDataCenterBase {

	public ArmyBossBuyTemplateVO[] array;
	#region Instance

	public static    ArmyBossBuyTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ArmyBossBuyTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Sized exactly by arrayNum. The object[] handed back is the same array referenced by the
	/// field.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArmyBossBuyTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Clears and then nulls the shared dictionary. A null dictionary is the signal GetTemplateVO
	/// uses to re-index on its next call.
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
			dict=new System.Collections.Generic.Dictionary<int, ArmyBossBuyTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArmyBossBuyTemplateVO obj=array[i];
			// A repeated ID is logged, not stored, so the row that appears first in array is the
			// one lookups return.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArmyBossBuyTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArmyBossBuyTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Passing must as false lets callers probe for an id without producing an error log.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArmyBossBuyTemplateVO");
		}
		return null;
	}
	#endregion

}
