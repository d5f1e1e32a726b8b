/*
 * Static pool of EffectData objects. useEffectList holds effects handed out, and effectDic holds
 * idle effects in queues keyed by play type and effect id. GetEffectData reuses a queued effect or
 * builds a new one with its key, template, duration and attach point, then marks it in use.
 * RecycleEffect, reached through EffectData.Release, moves an effect back to its queue. The key is
 * (type << 24) + effectID; a play type of value 2 with effect id 1005 gives 33554432 + 1005 =
 * 33555437.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectPoolManager
{
	private static List<EffectData> useEffectList = new List<EffectData>();
	private static Dictionary<int, Queue<EffectData>> effectDic = new Dictionary<int, Queue<EffectData>>();//未使用的技能
	public static void DestroyAllEffect()
	{
		// Only the references are dropped; the GameObjects themselves are not destroyed here.
		useEffectList.Clear();
		effectDic.Clear();
	}
	
	// 停止使用中的动画
	public static void StopAllEffect()
	{
		while(useEffectList.Count > 0)
		{
			// Release reaches RecycleEffect, which removes the entry from this list, so the loop
			// moves on. Null entries are removed directly so they cannot stall the loop.
			if(useEffectList[0] != null) 
				useEffectList[0].Release();
			else
				useEffectList.RemoveAt(0);
		}
		useEffectList.Clear();
	}

	public static void RemoveFromUse(EffectData ed)
	{
		useEffectList.Remove(ed);
	}
	
	public static EffectData GetEffectNotInUse(int key)
	{
		if (effectDic.ContainsKey(key) && effectDic[key].Count > 0)
		{
			return effectDic[key].Dequeue();
		}
		return null;
	}
	
	public static void RecycleEffect(EffectData effect)
	{
		if (effect != null)
		{
			useEffectList.Remove(effect);
			// 回收技能，把没有用的技能对象放入池中。
			if (!effectDic.ContainsKey(effect.key))
			{
				effectDic.Add(effect.key, new Queue<EffectData>());
			}
			
			effectDic[effect.key].Enqueue(effect);
		}
	}

	public static EffectData GetEffectData(EffectTemplateVO temp, EffectPlayType type)
	{
		int key = (int)type;
		key = (key << 24) + temp.effectID;
		EffectData effectData = GetEffectNotInUse(key);
		if(effectData == null)
		{		
			GameObject effectObject = new GameObject();
			effectData = effectObject.AddComponent<EffectData>();
			effectData.key = key;
			effectData.playType = type;
			effectData.effectTemp = temp;
			effectData.duration = StaticDataCenter.GetTime(temp.totalLen);
			if(type == EffectPlayType.HITDAMAGE || type == EffectPlayType.HITCURE)
			{
				effectData.pointType = EffectPoint.Du;
			}
			else if(type == EffectPlayType.RELEASE)
			{
				// The template's bind name must match an EffectPoint member name; Enum.Parse
				// throws otherwise.
				effectData.pointType = (EffectPoint)(int)System.Enum.Parse(typeof(EffectPoint),temp.bindRelease);
			}
			else if(type == EffectPlayType.FLIGHT)
			{
				effectData.pointType = (EffectPoint)(int)System.Enum.Parse(typeof(EffectPoint),temp.bindFlight);
			}
			else
			{
				effectData.pointType = EffectPoint.Ground;
			}
		}

		useEffectList.Add(effectData);
		return effectData;
	}

}
