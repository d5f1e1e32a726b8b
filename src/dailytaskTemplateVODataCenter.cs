/*
 * Holds the loaded dailytaskTemplateVO rows and answers lookups by their id through a static
 * dictionary. CreateArray allocates the row array, Init indexes it, and GetTemplateVO reads the
 * index, rebuilding it from the last initialised instance after Clear has dropped it.
 */
using System.Collections.Generic;
using UnityEngine;

public class dailytaskTemplateVODataCenter : StaticDataCenterBase
{
	public dailytaskTemplateVO[] array;
	public static dailytaskTemplateVODataCenter instance;
	private static Dictionary<int,dailytaskTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new dailytaskTemplateVO[arrayNum];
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
			dict = new Dictionary<int, dailytaskTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			dailytaskTemplateVO vo = array[i];
			// The first row with a given id wins: rows with ids 4, 7, 4 index as 4 and 7, and the
			// second 4 is logged and skipped.
			if(dict.ContainsKey(vo.id))
			{
				Debug.LogError("dailytaskTemplateVO 出现重复的ID "+vo.id);
				continue;
			}
			dict.Add(vo.id,vo);
		}
	}

	public static dailytaskTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in dailytaskTemplateVO");
		}
		return null;
	}
}
