/*
 * Stores mesCountTemplateVO rows and maps each ID to its row in a static dictionary built by Init.
 * GetTemplateVO is the read path.
 */
using System.Collections.Generic;
using UnityEngine;

public class mesCountTemplateVODataCenter : StaticDataCenterBase
{
	public mesCountTemplateVO[] array;
	public static mesCountTemplateVODataCenter instance;
	private static Dictionary<int,mesCountTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new mesCountTemplateVO[arrayNum];
		return array;
	}

	/// <summary>
	/// Only the index is released. Array and instance stay, which lets GetTemplateVO rebuild the
	/// index on demand.
	/// </summary>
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
			dict = new Dictionary<int, mesCountTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			mesCountTemplateVO vo = array[i];
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("mesCountTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static mesCountTemplateVO GetTemplateVO(int id,bool must = true)
	{
		if(dict==null)
		{
			instance.Init();
		}
		if(dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing ID returns null without logging.
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in mesCountTemplateVO");
		}
		return null;
	}
}
