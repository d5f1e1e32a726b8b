/*
 * Gives ID-based access to ArmyBossTemplateVO rows. CreateArray allocates the array, and Init
 * indexes its rows into a dictionary shared by the class. GetTemplateVO reads that dictionary,
 * first rebuilding it through the stored instance if Clear has set it to null.
 */
using FengBao_StaticData;
public class ArmyBossTemplateVODataCenter : StaticDataCenterBase {

	public ArmyBossTemplateVO[] array;
	#region Instance

	public static    ArmyBossTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ArmyBossTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// The caller receives the same array object the field holds, so filling one fills the other.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new ArmyBossTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	/// <summary>
	/// Only the index is released. A later GetTemplateVO recreates it from the retained array.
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
			dict=new System.Collections.Generic.Dictionary<int, ArmyBossTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ArmyBossTemplateVO obj=array[i];
			// Keeps the first row for a given ID and logs every repeat, so lookups are stable in
			// array order.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("ArmyBossTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static ArmyBossTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// A null dict here means Init has not run since the last Clear, so it is re-run on the
		// saved instance.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ArmyBossTemplateVO");
		}
		return null;
	}
	#endregion

}
