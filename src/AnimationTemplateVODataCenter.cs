/*
 * Holds AnimationTemplateVO rows and looks them up by clipID rather than a field named ID. Init
 * fills a static dictionary from the row array that CreateArray allocated. GetTemplateVO answers
 * from that dictionary, rebuilding it from the last initialized instance after Clear.
 */
using FengBao_StaticData;
public class AnimationTemplateVODataCenter : StaticDataCenterBase {

	public AnimationTemplateVO[] array;
	#region Instance

	public static    AnimationTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  AnimationTemplateVO> dict;
	#endregion
	
	#region GetArray
	/// <summary>
	/// Returning the same array as object[] lets generic loading code fill it, while array keeps
	/// its element type.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array= new AnimationTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, AnimationTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		// The key is clipID. The id passed to GetTemplateVO must therefore be a clipID value.
		for(int i=0;i<array.Length;i++)
		{
             AnimationTemplateVO obj=array[i];
			if (dict.ContainsKey(obj.clipID))
			{
               	UnityEngine.Debug.LogError("AnimationTemplateVO 出现重复的ID " + obj.clipID);
			}
			else
			{
               	dict.Add(obj.clipID, obj);
			}

		}
	}

	public static AnimationTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// After Clear, dict is null. This branch rebuilds it from the array of whichever instance
		// last ran Init.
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
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in AnimationTemplateVO");
		}
		return null;
	}
	#endregion

}
