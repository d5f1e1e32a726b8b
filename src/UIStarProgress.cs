/*
 * A progress bar with three star markers. Awake reads the star thresholds from constants given in
 * ten-thousandths and places each star at its fraction of the bar's width. SetProgress lights each
 * star whose threshold the progress exceeds and resizes the bar.
 */
using UnityEngine;

public class UIStarProgress : MonoBehaviour
{
	private const string STAR_LIGHT = "star_normal";

	private const string STAR_DARK = "star_gray";

	public UISprite sprProgress;

	public UISprite sprStar1;

	public UISprite sprStar2;

	public UISprite sprStar3;

	private int progressWidthMin;

	private int progressWidth;

	private float star2;

	private float star3;

	private void Awake()
	{
		progressWidthMin = sprProgress.minWidth;
		progressWidth = sprProgress.width;
		constantTemplateVO constVO = StaticDataCenter.GetConstVO();
		// A constant of 5000 gives 0.5. On a 300-wide bar, the star is placed at x = 150.
		star2 = (float)constVO.eliteBattleTimeStar2 * 1f / 10000f;
		star3 = (float)constVO.eliteBattleTimeStar3 * 1f / 10000f;
		sprStar1.transform.localPosition = new Vector3(0f, 0f, 0f);
		sprStar2.transform.localPosition = new Vector3(star2 * (float)progressWidth, 0f, 0f);
		sprStar3.transform.localPosition = new Vector3(star3 * (float)progressWidth, 0f, 0f);
	}

	public void SetProgress(float progress)
	{
		// A progress of 0 or less hides the bar and greys all three stars.
		sprProgress.gameObject.SetActive(progress > 0f);
		sprStar1.spriteName = ((progress > 0f) ? "star_normal" : "star_gray");
		sprStar2.spriteName = ((progress > star2) ? "star_normal" : "star_gray");
		sprStar3.spriteName = ((progress > star3) ? "star_normal" : "star_gray");
		int num = (int)(progress * (float)progressWidth);
		// Bar widths under the sprite's minWidth use Simple instead of Sliced. For example,
		// progress 0.05 on a 300-wide bar gives a width of 15.
		if (num < progressWidthMin)
		{
			sprProgress.type = UIBasicSprite.Type.Simple;
		}
		else
		{
			sprProgress.type = UIBasicSprite.Type.Sliced;
		}
		sprProgress.width = num;
	}
}
