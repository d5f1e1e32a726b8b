/*
 * Coordinates the digit reels of the slot machine. Play starts every reel and a fast lamp chase,
 * and Update advances each reel that is still moving. Once all reels have stopped, it plays the
 * lamp twinkle and then sends OnSlotRunFinished to msgReceiver.
 */
using UnityEngine;

public class SlotMachineAnimationCtrl : MonoBehaviour
{
	public SlotMachineNumberCtrl[] numberCtrlArray;

	public GameObject msgReceiver;

	public NeonLampAnimation neonLampAnima;

	public int initialNumber;

	private bool isPlaying;
	public bool IsPlaying { get { return isPlaying; } }

	private int rewardValue;

	public bool testBtn;
	public bool testSetValue;

	private void Update()
	{
		if (testBtn)
		{
			testBtn = false;
			Play();
		}

		if (testSetValue)
		{
			testSetValue = false;
			SetRewardValue(123);
		}

		if (isPlaying)
		{
			int finishCount = 0;
			for (int i = 0; i < numberCtrlArray.Length; ++i)
			{
				var ctrl = numberCtrlArray[i];
				if (ctrl.isPlaying)
				{
					ctrl.ManualUpdate();
				}
				else
				{
					finishCount++;
				}
			}

			// Play stays on until every reel reports that it has stopped.
			isPlaying = !(finishCount == numberCtrlArray.Length);
			if(!isPlaying)
			{
				PlayFinished();
			}
		}
	}

	private void PlayFinished()
	{
		neonLampAnima.PlayTwinkle(OnNeonLampTwinkeFinished);
	}

	public void OnNeonLampTwinkeFinished()
	{
		msgReceiver.SendMessage("OnSlotRunFinished");
	}

	public void Play()
	{
		isPlaying = true;

		for (int i = 0; i < numberCtrlArray.Length; ++i)
		{
			numberCtrlArray[i].BeginPlay();
		}

		neonLampAnima.PlayLightPointMove(false);

		rewardValue = 0;
	}

	public void Stop()
	{
		isPlaying = false;
	}

	public void Reset()
	{
		isPlaying = false;
		rewardValue = 0;

		int initNumber = initialNumber;
		for (int i = 0; i < numberCtrlArray.Length; ++i)
		{
			// Element 0 takes the ones digit. For example, 123 gives reels [3, 2, 1], and digits
			// beyond the array length are dropped.
			numberCtrlArray[i].Reset(initNumber % 10);
			initNumber /= 10;
		}

		neonLampAnima.Reset();
	}

	public void SetRewardValue(int value)
	{
		rewardValue = value;
		int transNumber = rewardValue;

		for (int i = 0; i < numberCtrlArray.Length; ++i)
		{
			// Each reel gets its target digit in the same ones-first order.
			numberCtrlArray[i].SetRewardNumber(transNumber % 10);
			transNumber /= 10;
		}
	}
}
