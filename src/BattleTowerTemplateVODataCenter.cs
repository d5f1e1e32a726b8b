/*
 * Indexes the BattleTowerTemplateVO rows in array by ID in a static dictionary and serves lookups
 * through GetTemplateVO.
 */
using FengBao_StaticData;

public class BattleTowerTemplateVODataCenter : StaticDataCenterBase {

	public BattleTowerTemplateVO[] array;
	#region Instance

	public static    BattleTowerTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleTowerTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleTowerTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, BattleTowerTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             BattleTowerTemplateVO obj=array[i];
			// For duplicate IDs the first row is kept and the rest are logged; every slot must
			// hold a row.
			if (dict.ContainsKey(obj.ID))
			{
               	UnityEngine.Debug.LogError("BattleTowerTemplateVO 出现重复的ID " + obj.ID);
			}
			else
			{
               	dict.Add(obj.ID, obj);
			}

		}
	}

	public static BattleTowerTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// instance is set only in Init, so Init must run once before any lookup; after Clear,
			// this rebuilds from the same array.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing ID returns null without logging.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleTowerTemplateVO");
		}
		return null;
	}
	#endregion

}
