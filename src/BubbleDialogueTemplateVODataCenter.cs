/*
 * Holds the BubbleDialogueTemplateVO rows and builds a static index over them by id. CreateArray
 * sizes the array, and Init expects that array to be filled before it builds the dictionary.
 * GetTemplateVO reads the dictionary and, if Clear has dropped it, rebuilds it through the last
 * instance that ran Init.
 */
using FengBao_StaticData;

public class BubbleDialogueTemplateVODataCenter : StaticDataCenterBase {

	public BubbleDialogueTemplateVO[] array;
	#region Instance

	public static    BubbleDialogueTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  BubbleDialogueTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new BubbleDialogueTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, BubbleDialogueTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             BubbleDialogueTemplateVO obj=array[i];
			// Keyed by the lower-case id field; for rows with ids 4, 7, 4 the first 4 and the 7
			// are kept and the second 4 is only logged.
			if (dict.ContainsKey(obj.id))
			{
               	UnityEngine.Debug.LogError("BubbleDialogueTemplateVO 出现重复的ID " + obj.id);
			}
			else
			{
               	dict.Add(obj.id, obj);
			}

		}
	}

	public static BubbleDialogueTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// If Init has never run, instance is still null and this call throws a
			// NullReferenceException.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in BubbleDialogueTemplateVO");
		}
		return null;
	}
	#endregion

}
