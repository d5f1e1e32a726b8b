/*
 * Builds and queries an ID-keyed index of obtainTemplateVO rows. CreateArray sizes the storage,
 * Init fills the static dictionary from it, Clear drops the dictionary, and GetTemplateVO reads
 * it, re-running Init when the dictionary is gone.
 */
using System.Collections.Generic;
using UnityEngine;

public class obtainTemplateVODataCenter : StaticDataCenterBase
{
	public obtainTemplateVO[] array;
	public static obtainTemplateVODataCenter instance;
	private static Dictionary<int,obtainTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		array = new obtainTemplateVO[arrayNum];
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
			dict = new Dictionary<int, obtainTemplateVO>();
		}
		else
		{
			// When an existing dictionary is reused, entries from the previous Init are wiped so
			// only the current array is indexed.
			dict.Clear();
		}
		for(int i=0;i<array.Length;++i)
		{
			obtainTemplateVO vo = array[i];
			if(dict.ContainsKey(vo.ID))
			{
				Debug.LogError("obtainTemplateVO 出现重复的ID "+vo.ID);
				continue;
			}
			dict.Add(vo.ID,vo);
		}
	}

	public static obtainTemplateVO GetTemplateVO(int id,bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in obtainTemplateVO");
		}
		return null;
	}
}
