/*
 * Maps each notificationTemplateVO's Id to its row so GetTemplateVO can fetch rows statically.
 * Init must have run once to set instance before any lookup, including lookups after Clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class notificationTemplateVODataCenter : StaticDataCenterBase
{
	public notificationTemplateVO[] array;
	public static notificationTemplateVODataCenter instance;
	private static Dictionary<int,notificationTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new notificationTemplateVO[arrayNum];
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
		// Setting instance first records which object GetTemplateVO will re-initialise from if the
		// dictionary is later cleared.
		instance = this;
		if(dict==null)
		{
			dict = new Dictionary<int, notificationTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			notificationTemplateVO vo = array[i];
			if(dict.ContainsKey(vo.Id))
			{
				Debug.LogError("notificationTemplateVO 出现重复的ID "+vo.Id);
				continue;
			}
			dict.Add(vo.Id,vo);
		}
	}

	public static notificationTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in notificationTemplateVO");
		}
		// Reached for any Id absent from the index.
		return null;
	}
}
