/*
 * Animates a ring of lamp sprites by fading their alpha. A small state machine driven from Update
 * either chases one lit point around the ring, with optional linear speed ramps, or runs one
 * light/dark twinkle and then waits for every fade to end before calling a completion delegate.
 * Each lamp's fade is tracked by a LampData, which Init builds lazily. For that reason the public
 * Play and Reset methods initialize first. Test flags trigger each action once from the inspector.
 */
using UnityEngine;

public class NeonLampAnimation : MonoBehaviour
{
	public UISprite[] lightLampArray;

	public float lightPointMoveSlowSpeed = 1;
	public float lightPointMoveFastSpeed = 1;
	public float speedUpTime = 2;
	public float slowDownTime = 5;

	public float twinkleLightTime = 1.5f;
	public float twinkleDarkTime = 0.5f;

	public float lightenTime = 0.1f;
	public float darkenTime = 0.1f;
	/// <summary>
	/// These static fade durations are read by every LampData. OnStart copies them from the
	/// instance fields on each Update.
	/// </summary>
	public static float LIGHTEN_TIME = 0.1f;
	public static float DARKEN_TIME = 0.1f;

	private float _deltaTime
	{
		get
		{
			// Frame time is capped at 0.04 s, so a long frame cannot skip lamps or jump a fade.
			return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
		}
	}

	private void OnStart()
	{
		LIGHTEN_TIME = lightenTime;
		DARKEN_TIME = darkenTime;
	}

	private enum EmMyStatus
	{
		Idle,
		MoveLigntPoint,
		Twinkle,
		TwinkleTail,
	};
	private EmMyStatus myStatus = EmMyStatus.Idle;
	private float timer;
	private float twinkleCounter;

	/// <summary>
	/// Tracks the fade of one lamp, and darkening wins if both flags are set. Alpha changes
	/// linearly: with DARKEN_TIME 0.1 and 0.05 s elapsed, alpha is 0.5.
	/// </summary>
	private class LampData
	{
		public UISprite lampSprite;
		public bool isLightening;
		public bool isDarkening;
		public float myTimer;

		public void Update(float deltaTime)
		{
			if (isDarkening)
			{
				myTimer += deltaTime;
				if (myTimer< DARKEN_TIME)
				{
					lampSprite.alpha = 1 - myTimer / DARKEN_TIME;
				}
				else
				{
					lampSprite.alpha = 0;
					isDarkening = false;
				}
			}
			else if (isLightening)
			{
				myTimer += deltaTime;
				if (myTimer < LIGHTEN_TIME)
				{
					lampSprite.alpha = myTimer / LIGHTEN_TIME;
				}
				else
				{
					lampSprite.alpha = 1;
					isLightening = false;
				}
			}
		}

		public void TurnOn()
		{
			isDarkening = false;
			isLightening = true;
			// The timer is restarted, so a lamp switched mid-fade restarts its ramp from alpha 0
			// (lightening) or 1 (darkening).
			myTimer = 0.0f;
		}

		public void TurnOff()
		{
			isDarkening = true;
			isLightening = false;
			myTimer = 0.0f;
		}

		public void Reset(bool isOn)
		{
			isDarkening = false;
			isLightening = false;
			myTimer = 0.0f;
			lampSprite.alpha = isOn ? 1 : 0;
		}
	}
	private int curLightedLamp;
	private LampData[] lampDataArray;
	private bool isInited = false;

	private float curSpeed;
	private bool isSpeedUp;
	private bool isSlowDown;
	private float rampTimer;

	private VoidDelegate onTwinkleFinished;

	public bool testLightPointMove;
	public bool testTwinkle;
	public bool testSpeedUp;
	public bool testSlowDown;

	private void Init()
	{
		if (isInited)
			return;

		lampDataArray = new LampData[lightLampArray.Length];
		for (int i = 0; i < lampDataArray.Length; ++i)
		{
			lampDataArray[i] = new LampData();
			lampDataArray[i].lampSprite = lightLampArray[i];
			lampDataArray[i].isDarkening = false;
			lampDataArray[i].isLightening = false;
		}

		isInited = true;
	}

	private void Update()
	{
		OnStart();

		switch (myStatus)
		{
		case EmMyStatus.Idle:
			break;
		case EmMyStatus.MoveLigntPoint:
			MoveLightPoint();
			break;
		case EmMyStatus.Twinkle:
			Twinkle();
			break;
		case EmMyStatus.TwinkleTail:
			TwinkleTail();
			break;
		default:
			break;
		}

		// Test
		if (testLightPointMove)
		{
			PlayLightPointMove(true);
			testLightPointMove = false;
		}
		if (testTwinkle)
		{
			PlayTwinkle(null);
			testTwinkle = false;
		}
		if (testSpeedUp)
		{
			LightPointMoveSpeedUp();
			testSpeedUp = false;
		}
		if (testSlowDown)
		{
			LightPointMoveSlowDown();
			testSlowDown = false;
		}
	}

	private void MoveLightPoint()
	{
		// curSpeed is the number of seconds between steps, so a larger value moves the point more
		// slowly. timer counts time since the last step, and rampTimer counts time since the last
		// speed change.
		timer += _deltaTime;
		rampTimer += _deltaTime;
		if (isSpeedUp)
		{
			if (rampTimer < speedUpTime)
			{
				// Example: with slow 1, fast 0.2, speedUpTime 2 and rampTimer 1, curSpeed is 1 +
				// (0.2 - 1) * 1 / 2 = 0.6 s per step.
				curSpeed = lightPointMoveSlowSpeed + (lightPointMoveFastSpeed - lightPointMoveSlowSpeed) * rampTimer / speedUpTime;
			}
			else
			{
				curSpeed = lightPointMoveFastSpeed;
			}
		}
		if (isSlowDown)
		{
			if (rampTimer < speedUpTime)
			{
				curSpeed = lightPointMoveFastSpeed + (lightPointMoveSlowSpeed - lightPointMoveFastSpeed) * rampTimer / speedUpTime;
			}
			else
			{
				curSpeed = lightPointMoveSlowSpeed;
			}
		}

		UpdateLamps();

		if (timer > curSpeed)
		{
			lampDataArray[curLightedLamp].TurnOff();
			// The lit point moves to the next lamp and wraps from the last lamp back to index 0.
			curLightedLamp = curLightedLamp < lightLampArray.Length - 1 ? curLightedLamp + 1 : 0;
			lampDataArray[curLightedLamp].TurnOn();

			timer = 0;
		}
	}

	private void Twinkle()
	{
		UpdateLamps();
		// Lamps stay lit for twinkleLightTime and then fade off. After a further twinkleDarkTime
		// they turn on. twinkleCounter is 1 after this first cycle, so the state moves to
		// TwinkleTail.
		if (timer < twinkleLightTime)
		{
			timer += _deltaTime;
			if (timer >= twinkleLightTime)
			{
				SetLightLamps(false);
			}
		}
		else if (timer < twinkleLightTime + twinkleDarkTime)
		{
			timer += _deltaTime;
			if (timer >= twinkleLightTime + twinkleDarkTime)
			{
				SetLightLamps(true);
				timer = 0;
				twinkleCounter += 1;

				if (twinkleCounter > 0)
				{
					myStatus = EmMyStatus.TwinkleTail;
				}
			}
		}
	}

	public void TwinkleTail()
	{
		// TwinkleTail waits until no lamp is still fading, then returns to Idle and calls the
		// delegate given to PlayTwinkle.
		bool isOver = true;
		for (int i = 0; i < lampDataArray.Length; ++i)
		{
			LampData lampData = lampDataArray[i];
			lampData.Update(_deltaTime);
			if(lampData.isDarkening || lampData.isLightening)
			{
				isOver = false;
			}
		}

		if(isOver)
		{
			myStatus = EmMyStatus.Idle;
			if(onTwinkleFinished != null)
			{
				onTwinkleFinished();
			}
		}
	}

	public void UpdateLamps()
	{
		for (int i = 0; i < lampDataArray.Length; ++i)
		{
			lampDataArray[i].Update(_deltaTime);
		}
	}

	private void ResetLightLamps(bool bShow)
	{
		foreach (var lampData in lampDataArray)
		{
			lampData.Reset(bShow);
		}
	}

	private void SetLightLamps(bool bShow)
	{
		foreach (var lampData in lampDataArray)
		{
			if (bShow)
			{
				lampData.TurnOn();
			}
			else
			{
				lampData.TurnOff();
			}
		}
	}

	public void PlayLightPointMove(bool isSlow)
	{
		if(!isInited) Init();

		// The chase starts from lamp 0, with every other lamp set off instantly.
		curLightedLamp = 0;
		ResetLightLamps(false);
		lampDataArray[curLightedLamp].TurnOn();

		myStatus = EmMyStatus.MoveLigntPoint;
		timer = 0;
		if (isSlow)
		{
			curSpeed = lightPointMoveSlowSpeed;
		}
		else
		{
			curSpeed = lightPointMoveFastSpeed;
		}
	}

	public void LightPointMoveSpeedUp()
	{
		// Both ramp methods only set flags and restart the timers. MoveLightPoint recomputes
		// curSpeed from rampTimer on each frame.
		isSpeedUp = true;
		isSlowDown = false;
		timer = 0;
		rampTimer = 0;
	}

	public void LightPointMoveSlowDown()
	{
		isSpeedUp = false;
		isSlowDown = true;
		timer = 0;
		rampTimer = 0;
	}

	public void PlayTwinkle(VoidDelegate onFinished)
	{
		if (!isInited) Init();
		
		ResetLightLamps(true);

		myStatus = EmMyStatus.Twinkle;
		timer = 0;
		twinkleCounter = 0;
		onTwinkleFinished = onFinished;
	}

	public void Reset()
	{
		if (!isInited) Init();

		ResetLightLamps(false);
		myStatus = EmMyStatus.Idle;
		// The state goes back to Idle, and timer is set to the end of a light/dark cycle.
		timer = twinkleLightTime + twinkleDarkTime;
	}
}
