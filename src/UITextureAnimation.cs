/*
 * Flip-book animation that swaps the mainTexture of this object's UITexture through frames at
 * framerate frames per second; a negative framerate plays backwards. mUpdate holds the time of the
 * next frame. UpdateSprite sets it to now plus 1/|framerate|, and Update advances one frame once
 * that time has passed. Without loop, stepping past either end deactivates the GameObject.
 */
using UnityEngine;

public class UITextureAnimation : MonoBehaviour {
	public Texture[] frames;

	[SerializeField]
	protected int framerate = 10;

	/// <summary>
	/// Should the animation loop when it reaches the end or simply stop?
	/// </summary>

	public bool ignoreTimeScale = true;
	public bool loop = true;

	private UITexture mNguiTexture;
	private int mIndex = 0;
	private float mUpdate = 0f;

	public bool isPlaying { get { return enabled; } }

	/// <summary>
	/// Frames per second.
	/// </summary>

	public int framesPerSecond { get { return framerate; } set { framerate = value; } }

	/// <summary>
	/// Play the animation.
	/// </summary>

	public void Play()
	{
		gameObject.SetActive(true);

		if (frames != null && frames.Length > 0)
		{
			if (!enabled && !loop)
			{
				// A stopped non-looping animation at its last frame is rewound to the first frame
				// (the last when playing backwards), so Play starts over.
				int val = framerate > 0 ? mIndex + 1 : mIndex - 1;

				if (val < 0 || val >= frames.Length)
					mIndex = (framerate < 0) ? frames.Length - 1 : 0;
			}

			enabled = true;
			UpdateSprite();
		}
	}


	/// <summary>
	/// Pause the animation.
	/// </summary>

	public void Pause() { enabled = false; }

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>

	public void ResetToBeginning()
	{
		mIndex = (framerate < 0) ? frames.Length - 1 : 0;
		UpdateSprite();
	}

	void Update()
	{

		if (frames == null || frames.Length == 0)
		{
			enabled = false;
		}
		else if (framerate != 0)
		{
			float time = ignoreTimeScale ? RealTime.time : Time.time;
			// Only one frame advances per Update even after a long stall, because mUpdate is reset
			// from the current time.
			if (mUpdate < time)
			{
				mUpdate = time;
				int val = framerate > 0 ? mIndex + 1 : mIndex - 1;
				
				if (!loop)
				{
					if (val < 0 || val >= frames.Length)
					{
						gameObject.SetActive(false);
						enabled = false;
						return;
					}
				}

				// RepeatIndex wraps the index into 0..frames.Length-1 for looping.
				mIndex = NGUIMath.RepeatIndex(val, frames.Length);
				UpdateSprite();
			}
		}
	}

	void UpdateSprite()
	{
		if (mNguiTexture == null)
		{
			mNguiTexture = GetComponent<UITexture>();
			if (mNguiTexture == null) { enabled = false; return; }
		}

		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if(framerate != 0)
			mUpdate = time + Mathf.Abs(1f / framerate);

		if(mNguiTexture != null)
			mNguiTexture.mainTexture = frames[mIndex];
	}
}
