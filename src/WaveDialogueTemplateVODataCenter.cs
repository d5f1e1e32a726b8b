/// <summary>
/// Indexes WaveDialogueTemplateVO rows in a static dictionary keyed by each row's wave value, not
/// an ID field, so GetTemplateVO's id argument is matched against wave. Init fills the dictionary
/// from the array CreateArray allocated. Clear drops it, and the next lookup rebuilds it.
/// </summary>
public class WaveDialogueTemplateVODataCenter : StaticDataCenterBase {

	public WaveDialogueTemplateVO[] array;
	#region Instance

	public static    WaveDialogueTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  WaveDialogueTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new WaveDialogueTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, WaveDialogueTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             WaveDialogueTemplateVO obj=array[i];
			// Two rows with the same wave keep only the first; later ones are logged and skipped.
			if (dict.ContainsKey(obj.wave))
			{
               	UnityEngine.Debug.LogError("WaveDialogueTemplateVO 出现重复的ID " + obj.wave);
			}
			else
			{
               	dict.Add(obj.wave, obj);
			}

		}
	}

	public static WaveDialogueTemplateVO GetTemplateVO(int id, bool must = true)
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in WaveDialogueTemplateVO");
		}
		return null;
	}
	#endregion

}
