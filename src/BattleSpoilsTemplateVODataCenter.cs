/*
 * Indexes the BattleSpoilsTemplateVO rows by spoilsID, not ID, in a static dictionary and serves
 * lookups through GetTemplateVO.
 */
using FengBao_StaticData;

public class BattleSpoilsTemplateVODataCenter : StaticDataCenterBase {

	public BattleSpoilsTemplateVO[] array;
	#region Instance

	public static    BattleSpoilsTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BattleSpoilsTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new BattleSpoilsTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, BattleSpoilsTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             BattleSpoilsTemplateVO obj=array[i];
			// For a repeated spoilsID the first row is kept and later rows are logged and skipped.
			if (dict.ContainsKey(obj.spoilsID))
			{
               	UnityEngine.Debug.LogError("BattleSpoilsTemplateVO 出现重复的ID " + obj.spoilsID);
			}
			else
			{
               	dict.Add(obj.spoilsID, obj);
			}

		}
	}

	public static BattleSpoilsTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BattleSpoilsTemplateVO");
		}
		return null;
	}
	#endregion

}
