/*
 * Animates one reel digit sliding upward through a slot. BeginPlay starts the sequence: speed up,
 * uniform motion, forced uniform motion until a lead-in digit appears, then a uniform deceleration
 * that lands on the reward digit. Each time the sprite passes slotHeight it wraps to -slotHeight
 * and shows the next digit. preNumber chains the reels, so the uniform-motion timer of a reel runs
 * only once its reward is known and the previous reel has begun slowing down. In that way the
 * reels stop in sequence.
 */
using UnityEngine;

public class SlotMachineNumberCtrl : MonoBehaviour
{
	public UISprite numberSprite;

	public SlotMachineNumberCtrl preNumber;

	public float uniformMotionTime;
	public float speedUpTime;
	public float slowDownTime;
	[HideInInspector]
	public bool hasSlowdown;
	public int extraSlowDownNumberCount;

	public float uniformSpeed;
	public int slotHeight;
	public int numberHeight;
	public string spriteNamePrefix;

	private enum EmMyStatus
	{
		None,
		SpeedUp,
		UniformMotion,
		ForcedUniformMotion,
		SlowDown,
	}

	private EmMyStatus myStatus = EmMyStatus.None;
	private float timer;

	private bool isForcedUniformMotion;

	private float slowdownAcc;
	private float slowdwonTotalDist;

	private int rewardNumber = 0;
	private int curNumber = 0;
	private int curSlowDownNumberCount = 1;

	private Transform _numberTransform;
	private Transform numberTransform
	{
		get
		{
			if(_numberTransform == null)
			{
				_numberTransform = numberSprite.transform;
			}
			return _numberTransform;
		}
	}

	/// <summary>
	/// A reel without preNumber counts as free to proceed.
	/// </summary>
	private bool preNumberHasSlowdown
	{
		get
		{
			if(preNumber != null)
			{
				return preNumber.hasSlowdown;
			}
			return true;
		}
	}

	public bool isPlaying { get { return !(myStatus == EmMyStatus.None); } }
	public float innerTimer { get { return timer; } }

	public void ManualUpdate()
	{
		float curSpeed = 0;
		Vector3 localPos = numberTransform.localPosition;
		float deltaTime = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
		switch (myStatus)
		{
		case EmMyStatus.SpeedUp:
			timer += deltaTime;
			// Speed rises linearly from 0 to uniformSpeed over speedUpTime.
			curSpeed = uniformSpeed * timer / speedUpTime;
			localPos.y += curSpeed * deltaTime;
			if (localPos.y > slotHeight)
			{
				localPos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();
			}
			numberTransform.localPosition = localPos;
			if (timer >= speedUpTime)
			{
				ChangeStatus(EmMyStatus.UniformMotion);
			}
			break;
		case EmMyStatus.UniformMotion:
			curSpeed = uniformSpeed;
			// rewardNumber is -1 until SetRewardNumber is called, so the reel keeps spinning at
			// the same speed without a time limit until the reward arrives.
			if(rewardNumber >= 0 && preNumberHasSlowdown)
			{
				timer += deltaTime;
			}
			localPos.y += curSpeed * deltaTime;
			if (localPos.y > slotHeight)
			{
				localPos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();
			}
			numberTransform.localPosition = localPos;
			if (timer >= uniformMotionTime)
			{
				ChangeStatus(EmMyStatus.ForcedUniformMotion);
			}
			break;
		case EmMyStatus.ForcedUniformMotion:
			curSpeed = uniformSpeed;
			localPos.y += curSpeed * deltaTime;
			if (localPos.y > slotHeight)
			{
				localPos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();
				
				// Slowdown begins extraSlowDownNumberCount digits before the reward, wrapping
				// below 0. For example, reward 2 with 3 extra gives target 9, and the slowdown
				// then shows 0, 1 and 2.
				int targetNumber = rewardNumber - extraSlowDownNumberCount;
				if (targetNumber < 0)
				{
					targetNumber = 10 + targetNumber;
				}
				if (curNumber == targetNumber)
				{
					ChangeStatus(EmMyStatus.SlowDown);
					hasSlowdown = true;
				}
			}
			numberTransform.localPosition = localPos;
			break;
		case EmMyStatus.SlowDown:
			timer += deltaTime;

			// (t1 - t2) * (t1 - t2) * 0.5f * acc = totalotalMotion
			// (firstHalftotalMotion - impTime) * (firstHalftotalMotion - impTime) * 0.5f * acc = totalotalMotion - secondHalftotalMotion
			// totalMotion = firstHalftotalMotion + secondHalftotalMotion
			// totalMotion = secondHalftotalMotion * 2
			// imp = init motion part

			float imptime = slowDownTime - timer;

			// The distance follows a uniform deceleration that ends at zero speed: 0 at timer 0
			// and slowdwonTotalDist at slowDownTime.
			float curDist = slowdwonTotalDist - imptime * imptime * 0.5f * slowdownAcc;

			if (curDist >= slowdwonTotalDist)
			{
				curDist = slowdwonTotalDist;
			}

			// (n - o - 0.5f) * (slotHeight + numberHeight) < curDist <= (n - o + 0.5f) * (slotHeight + numberHeight)

			// curDist - (n - o) * (slotHeight + numberHeight) <= 0.5f * (slotHeight + numberHeight)
			// curDist - (n - o) * (slotHeight + numberHeight) > -0.5f * (slotHeight + numberHeight)
			// curDist - o * (slotHeight + numberHeight) >= (slotHeight + numberHeight) * (n - 0.5f)

			int o = extraSlowDownNumberCount + 1 - curSlowDownNumberCount;
			// o is the number of digits already passed during the slowdown. Subtracting o pitches
			// keeps the position continuous after each wrap. Example: pitch 100, slot 50, extra 2
			// gives y = curDist - 50, then curDist - 150 and curDist - 250, ending at 0.
			float curDistTemp = (slotHeight + numberHeight) * o;

			localPos.y = curDist - curDistTemp - (slotHeight + numberHeight) * 0.5f;
			if (localPos.y > slotHeight)
			{
				localPos.y = -slotHeight;
				curSlowDownNumberCount--;
				numberSprite.spriteName = GetNumber();
			}
			numberTransform.localPosition = localPos;
			if (timer >= slowDownTime)
			{
				ChangeStatus(EmMyStatus.None);
			}
			break;
		}
	}

	private void ChangeStatus(EmMyStatus newStatus)
	{
		myStatus = newStatus;
		timer = 0;
	}

	private string GetNumber()
	{
		curNumber++;
		// curNumber cycles from 0 to 9 and builds the sprite name from spriteNamePrefix.
		if (curNumber >= 10)
		{
			curNumber -= 10;
		}
		return spriteNamePrefix + curNumber;
	}
	
	public void BeginPlay()
	{
		myStatus = EmMyStatus.SpeedUp;
		timer = 0;
		rewardNumber = -1;
		hasSlowdown = false;
		// Example: slot 50, number 50, 2 extra digits and slowDownTime 1 give distance 250 and
		// acceleration 500.
		curSlowDownNumberCount = extraSlowDownNumberCount + 1;

		// (extraSlowDownNumberCount + 0.5f) * (slotHeight + numberHeight) = slowdwonTotalDist
		slowdwonTotalDist = (slotHeight + numberHeight) * (extraSlowDownNumberCount + 0.5f);

		// slowDownTime * slowDownTime * 0.5f * slowdownAcc = slowdwonTotalDist

		slowdownAcc = slowdwonTotalDist * 2 / (slowDownTime * slowDownTime);
	}

	public void Reset(int value)
	{
		// The digit is shown at once, centred at y 0, with the reel stopped.
		numberSprite.spriteName = spriteNamePrefix + value;
		Vector3 localPos = numberTransform.localPosition;
		localPos.y = 0;
		numberTransform.localPosition = localPos;
		myStatus = EmMyStatus.None;
	}

	public void SetRewardNumber(int n)
	{
		rewardNumber = n;
	}
}
