/*
 * Cycles a model through idle and pose animations. StartModelPos picks a loop array and times the
 * first entry's clip. Update counts playTime down, and PlayNext alternates between the idle
 * animation and the next array entry. Each array value does two jobs: value % 100 is the AniType,
 * and value / 1000 is the idle wait in seconds that follows it.
 */
using FengBao_StaticData;
using UnityEngine;
using FengBao;
/** 
* 模型姿态类
**/
public class ModelPose : MonoBehaviour
{
	AnimationController ac;
	
	/// <summary>
	/// Adds an AnimationController on first use when none is cached, so this getter never returns
	/// null.
	/// </summary>
	private AnimationController myAnimationConroller
	{
		get
		{
			if(ac!=null)
				return ac;
			else
			{
				ac=gameObject.AddComponent<AnimationController>();
				return ac;
			}
		}
	}

	float playTime;
	int curAnimaIndex;
	bool isIdle = false;
	int[] animationLoopArray;
	
	int[] animationLoopArrayA = new int[] { 10012, 10003 };
	int[] animationLoopArrayB = new int[] { 10012, 10003, 10016 };

	bool showPos = true;

	void Update()
	{
		if (!showPos)
			return;
		if (playTime > 0)
		{
			playTime -= Time.deltaTime;
			if (playTime <= 0)
			{
				PlayNext();
			}
		}
	}

	public void PlayNext()
	{
		if (animationLoopArray == null)
			return;
		//执行完一个动作，执行下一个待机或者arrayNum集合中的动作
		if (isIdle)
		{
			curAnimaIndex++;
			// Wraps to 1, not 0, so the first entry is used only once per start. With B the order
			// after start is 1, 2, 1, 2, and with A it stays on index 1.
			if (curAnimaIndex >= animationLoopArray.Length)
				curAnimaIndex = 1;
			int playAniID = animationLoopArray[curAnimaIndex];
            Play((AniType)(playAniID % 100));
            isIdle = false;
        }
		else
		{
            Play(AniType.DaiJi01);
            isIdle = true;
		}
	}

    private void Play(AniType aniID)
    {
        if (myAnimationConroller == null)
        {
            Debug.LogError("myAnimationConroller is null");
            return;
        }
        if (aniID == AniType.DaiJi01)
        {
            myAnimationConroller.PlayAni(aniID, 1.0f);
            // The idle length comes from the current entry: 10003 / 1000 gives about 10 seconds.
            playTime = (float)animationLoopArray[curAnimaIndex] / 1000.0f;
        }
        else
        {
            playTime = myAnimationConroller.PlayAni(aniID, 1.0f);
        }
    }

	public void StartModelPos(char animationLoop)
	{
		if (animationLoop == 'A' || animationLoop == 'B')
		{
			if (animationLoop == 'A')
			{
				animationLoopArray = animationLoopArrayA;
			}
			else if (animationLoop == 'B')
			{
				animationLoopArray = animationLoopArrayB;
			}
			isIdle = false;
			curAnimaIndex = 0;
			int anim = animationLoopArray[curAnimaIndex] % 100;
			AniType playAni = (AniType)anim;
			// StartModelPos does not call Play; this clip's length only sets how long the
			// countdown runs before the first PlayNext.
			AnimationClip clip = myAnimationConroller.myAnimation.GetClip(playAni.ToString());
			if (clip != null)
			{
				playTime = clip.length;
			}
			else
			{
				Debug.LogError(playAni + " is not found");
			}
			isIdle = false;
		}
		showPos = true;
	}

	public void StopModelPos()
	{
		showPos = false;
	}

	public void ShowPos(AniType anima)
	{
        if (!showPos || animationLoopArray == null)
        {
            Debug.LogError("Model pose is not started");
            return;
        }
		// Clearing isIdle makes the next PlayNext play idle after this pose ends.
		isIdle = false;
        Play(anima);
    }
}
