/*
 * Indexes giftTemplateVO rows by giftID in a static dictionary shared by all instances, so
 * GetTemplateVO can be called statically once some instance has run Init.
 */
using System.Collections.Generic;
using UnityEngine;

public class giftTemplateVODataCenter : StaticDataCenterBase
{
	public giftTemplateVO[] array;
	public static giftTemplateVODataCenter instance;
	private static Dictionary<int,giftTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new giftTemplateVO[arrayNum];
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
			dict = new Dictionary<int, giftTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach(var vo in array)
		{
			if(dict.ContainsKey(vo.giftID))
			{
				Debug.LogError("giftTemplateVO 出现重复的ID "+vo.giftID);
				continue;
			}
			dict.Add(vo.giftID,vo);
		}
	}

	/// <summary>
	/// Returns null for an unknown id, and must=false keeps that miss out of the error log. If
	/// Clear ran, the index is rebuilt from instance, which must already be set.
	/// </summary>
	public static giftTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in giftTemplateVO");
		}
		return null;
	}
}
