/*
 * Builds an ID-to-row dictionary for luckyValueTemplateVO during Init and answers static
 * GetTemplateVO calls from it. Clear and Init can be called repeatedly, and each Init reindexes
 * the current array.
 */
using System.Collections.Generic;
using UnityEngine;

public class luckyValueTemplateVODataCenter : StaticDataCenterBase
{
	public luckyValueTemplateVO[] array;
	public static luckyValueTemplateVODataCenter instance;
	private static Dictionary<int,luckyValueTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new luckyValueTemplateVO[arrayNum];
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
			dict = new Dictionary<int, luckyValueTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach(var vo in array)
		{
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("luckyValueTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	/// <summary>
	/// Rebuilds the index if it is absent, then returns the match. Otherwise it logs when must is
	/// true and returns null, so a null result needs a check at the call site.
	/// </summary>
	public static luckyValueTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in luckyValueTemplateVO");
		}
		return null;
	}
}
