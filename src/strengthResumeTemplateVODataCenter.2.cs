/*
 * Gives static access to strengthResumeTemplateVO rows by ID, backed by a dictionary shared across
 * instances and filled by Init.
 */
using System.Collections.Generic;
using UnityEngine;

public class strengthResumeTemplateVODataCenter : StaticDataCenterBase
{
	public strengthResumeTemplateVO[] array;
	public static strengthResumeTemplateVODataCenter instance;
	private static Dictionary<int,strengthResumeTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new strengthResumeTemplateVO[arrayNum];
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
			dict = new Dictionary<int, strengthResumeTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			strengthResumeTemplateVO vo = array[i];
			// ContainsKey guards Add, which would otherwise throw ArgumentException on a repeated
			// ID. Here the repeat is logged and the first row is kept.
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("strengthResumeTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static strengthResumeTemplateVO GetTemplateVO(int id,bool must = true)
	{
		// Calling GetTemplateVO before any Init leaves instance null, so this rebuild throws
		// NullReferenceException.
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
			Debug.LogError("Id=" + id + " isn't found in strengthResumeTemplateVO");
		}
		return null;
	}
}
