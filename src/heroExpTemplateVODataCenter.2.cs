/*
 * Keeps heroExpTemplateVO rows keyed by their lv field, so the id passed to GetTemplateVO is
 * matched against lv. Init must run once before any lookup so that instance is set and the static
 * dictionary can be rebuilt after Clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class heroExpTemplateVODataCenter : StaticDataCenterBase
{
	public heroExpTemplateVO[] array;
	public static heroExpTemplateVODataCenter instance;
	private static Dictionary<int,heroExpTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new heroExpTemplateVO[arrayNum];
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
			dict = new Dictionary<int, heroExpTemplateVO>();
		}
		else
		{
			// Old entries are cleared before reindexing, so rows removed from the array do not
			// linger after a second Init.
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			heroExpTemplateVO vo = array[i];
			if(dict.ContainsKey(vo.lv))
			{
				Debug.LogError("heroExpTemplateVO 出现重复的ID "+vo.lv);
				continue;
			}
			dict.Add(vo.lv,vo);
		}
	}

	public static heroExpTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in heroExpTemplateVO");
		}
		return null;
	}
}
