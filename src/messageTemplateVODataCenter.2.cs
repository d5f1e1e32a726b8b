/*
 * Indexes messageTemplateVO rows by ID for lookup by GetTemplateVO. Here dict is public, so other
 * code can read or replace it directly, and setting it to null from outside triggers the same
 * rebuild on the next lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class messageTemplateVODataCenter : StaticDataCenterBase
{
	public messageTemplateVO[] array;
	public static messageTemplateVODataCenter instance;
	public static Dictionary<int,messageTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new messageTemplateVO[arrayNum];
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
			dict = new Dictionary<int, messageTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			messageTemplateVO vo = array[i];
			// Duplicate IDs keep the first row. For example, rows with IDs 2 and 2 leave one entry
			// and one logged error.
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("messageTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static messageTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in messageTemplateVO");
		}
		return null;
	}
}
