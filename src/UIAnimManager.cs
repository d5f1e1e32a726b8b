/*
 * Plays a list of UIAnimInfo steps in order. Play initializes every step; Update then adds time
 * and starts each step once its delay has passed, after the previous step finishes if the step
 * asks to wait. When the last started step reports done, it calls playOverCallBack and stops.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAnimManager : MonoBehaviour {

	public bool isAutoPlay;

	/// <summary>
	/// lit 里为动画结束前的停顿时间
	/// </summary>
	public List<UIAnimInfo> animSenquenceList;

	private float timer;
	private int curIndex;
	private bool canUpdate;

	void OnEnable()
	{
		if (isAutoPlay)
		{
			Play();
		}
	}

	void OnDestroy()
	{
		for (int i = 0; i < animSenquenceList.Count; i++)
		{
			animSenquenceList[i].Clear();
		}
	}

	void Update () 
	{
		if (!canUpdate)
			return;

		timer += Main.standardDeltaTime;
		UpdateAnim();
	}

	public void Play()
	{
		if (!this.enabled)
		{
			this.enabled = true;
		}
		timer = 0;
		lastAnimInfo = null;
		animInfo = null;
		for (int i = 0; i < animSenquenceList.Count; i++)
		{
			animSenquenceList[i].InitAnim();
		}
		SetSequenceAnimInfo(0);
		canUpdate = true;
	}

	public void Stop()
	{
		canUpdate = false;
		this.enabled = isAutoPlay;
	}

	private UIAnimInfo animInfo;
	private UIAnimInfo lastAnimInfo;
	private void SetSequenceAnimInfo(int index)
	{
		curIndex = index;
		lastAnimInfo = animInfo;
		if (curIndex < animSenquenceList.Count)
		{
			animInfo = animSenquenceList[curIndex];
		}
		else
			animInfo = null;
	}
	/// <summary>
	/// 序列动画播放完回调函数
	/// </summary>
	public VoidDelegate playOverCallBack;

	/// <summary>
	/// 序列动画播放
	/// </summary>
	private void UpdateAnim()
	{
		while(TryAnimPlay())
		{
			animInfo.PlayAnim();

			// Subtracting the delay keeps the leftover time, so several steps can start in one
			// frame: with delays 0.2 and 0.3 and a timer of 0.6, both start and 0.1 remains.
			timer -= animInfo.delayTime;
			SetSequenceAnimInfo(curIndex + 1);
		}
	}

	bool TryAnimPlay()
	{
		if (animInfo == null)
		{
			if (lastAnimInfo != null && lastAnimInfo.isPlayOver)
			{
				if (playOverCallBack != null)
				{
					playOverCallBack();
				}
				Stop();
			}
			return false;
		}

		if(animInfo.isWaitForLast)
			if(lastAnimInfo != null 
				&& !lastAnimInfo.isPlayOver)
			{
				// While the previous step runs, the timer is held at 0, so this step's delay
				// counts from the frame that step is seen to be done.
				timer = 0;
				return false; 
			}
		return timer > animInfo.delayTime;
	}
}
