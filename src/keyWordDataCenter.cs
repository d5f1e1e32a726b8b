/*
 * Indexes keyWord rows by id. Init copies the array filled after CreateArray into a static
 * dictionary, and GetTemplateVO looks entries up there.
 */
using System.Collections.Generic;
using UnityEngine;

public class keyWordDataCenter : StaticDataCenterBase
{
	public keyWord[] array;
	public static keyWordDataCenter instance;
	private static Dictionary<int,keyWord> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new keyWord[arrayNum];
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
			dict = new Dictionary<int, keyWord>();
		}
		else
		{
			dict.Clear();
		}
		foreach(var vo in array)
		{
			// A null element in array would throw here when vo.id is read. For duplicate ids, the
			// earlier row is kept.
			if(dict.ContainsKey(vo.id))
			{
				Debug.LogError("keyWord 出现重复的ID "+vo.id);
				continue;
			}
			dict.Add(vo.id,vo);
		}
	}

	public static keyWord GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in keyWord");
		}
		return null;
	}
}
