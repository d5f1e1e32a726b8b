/*
 * Caches mammonTemplateVO rows under their ID for static lookup. The static state is shared, so
 * the most recent instance to run Init owns both instance and the dictionary contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class mammonTemplateVODataCenter : StaticDataCenterBase
{
	public mammonTemplateVO[] array;
	public static mammonTemplateVODataCenter instance;
	private static Dictionary<int,mammonTemplateVO> dict;

	/// <summary>
	/// Sizes array to arrayNum before it is filled. Init then walks every slot, so an arrayNum of 0
	/// yields an empty index and every lookup misses.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new mammonTemplateVO[arrayNum];
		return array;
	}

	public override void Clear()
	{
		if(dict!=null)
		{
			dict.Clear();
			dict = null;
		}
	}
	public override void Init()
	{
		instance = this;
		if(dict==null)
		{
			dict = new Dictionary<int, mammonTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			mammonTemplateVO vo = array[i];
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("mammonTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static mammonTemplateVO GetTemplateVO(int id,bool must = true)
	{
		if(dict==null)
		{
			instance.Init();
		}
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in mammonTemplateVO");
		}
		return null;
	}
}
