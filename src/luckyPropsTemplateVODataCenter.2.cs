/*
 * Turns the luckyPropsTemplateVO array into a static ID-keyed dictionary and serves lookups from
 * it. Clear discards the dictionary, so the next lookup re-runs Init on the stored instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class luckyPropsTemplateVODataCenter : StaticDataCenterBase
{
	public luckyPropsTemplateVO[] array;
	public static luckyPropsTemplateVODataCenter instance;
	private static Dictionary<int,luckyPropsTemplateVO> dict;

	/// <summary>
	/// The typed array is returned as object[] through array covariance, so storing a value of
	/// another type into it throws ArrayTypeMismatchException.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new luckyPropsTemplateVO[arrayNum];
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
			dict = new Dictionary<int, luckyPropsTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach(var vo in array)
		{
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("luckyPropsTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static luckyPropsTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in luckyPropsTemplateVO");
		}
		return null;
	}
}
