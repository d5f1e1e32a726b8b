/*
 * Drives one normal-difficulty level button on the level map. Show and Hide set the button sprite,
 * the road-point colours and the star display, and LinkMark ties the item to a FbLevelItemMark
 * that receives clicks. Unlocking plays as a timed sequence: PlayOpenEffect sets
 * isPlayingOpenEffect, then the caller passes the frame time to UpdateOpenEffect until it returns
 * true. While that flag is set, Show returns early, so a refresh cannot override the sequence
 * midway.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider))]
public class FbLevelNormalItem : MonoBehaviour
{
	public UILabel labelOpenLevel;

	public UISprite spriteStar;

	public UILabel labelStarNumber;

	public UILabel labelWaveNumber;

	public UISprite spriteButton;

	public UISprite spriteFirstKill;

	public UILabel labelFirstKill;

	public List<UISprite> roadPointsList;

	/// <summary>
	/// Set by LinkMark. OnClick forwards to it only while isShow is true, which Show sets and Hide
	/// clears.
	/// </summary>
	private FbLevelItemMark waveMark = null;

	private bool isShow = false;

	private int starNum = 0;

	public int openEffectStep = 0;

	public float openEffectTimer = 0f;

	public bool isPlayingOpenEffect = false;

	private const string FIRSTKILL_ROLENAME = "bq_firstkill";

	private const string FIRSTKILL_ROLENUMBER = "type_pvp";

	private const string CLUB_OPEN = "Wave_Elite";

	private const string CLUB_CLOSE = "Wave_elite_B";

	private const string BOSS_OPEN = "wave_emeng_s";

	private const string BOSS_CLOSE = "wave_emeng_b";

	private const string NORMAL_OPEN = "Wave_pt_s";

	private const string NORMAL_CLOSE = "Wave_pt_b";

	private const string SPECIAL_OPEN = "Wave_Elite";

	private const string SPECIAL_CLOSE = "Wave_elite_B";

	private const string NIGHTMARE_OPEN = "wave_emeng_s";

	private const string NIGHTMARE_CLOSE = "wave_emeng_b";

	private const string STAR_0 = "star_000";

	private const string STAR_1 = "star_001";

	private const string STAR_2 = "star_002";

	private const string STAR_3 = "star_003";

	private static Color ROAD_OPEN_COLOR = new Color(1f, 0.8156863f, 0f, 1f);

	private static Color ROAD_CLOSE_COLOR = new Color(0.7372549f, 0.7372549f, 0.7372549f, 1f);

	private static Color STAR_FULL_COLOR = Color.green;

	private static Color STAR_COLOR = Color.white;

	public void Hide()
	{
		if (spriteButton == null)
		{
			return;
		}
		// The item stays active in a locked state: the button takes the closed sprite, the road
		// points stay visible in the grey closed colour, and the wave number and stars are hidden.
		this.isShow = false;
		base.gameObject.SetActive(true);
		spriteButton.gameObject.SetActive(true);
		spriteButton.spriteName = "Wave_pt_b";
		this.ShowRoadPoints(false);
		labelWaveNumber.gameObject.SetActive(false);
		this.HideStar();
	}

	public void Show(int starNumber, int starTotal = 3)
	{
		if (spriteButton == null)
		{
			return;
		}
		// While the open effect runs, Show is ignored so it does not replace the half-revealed
		// road points and button.
		if (this.isPlayingOpenEffect)
		{
			return;
		}
		this.isShow = true;
		base.gameObject.SetActive(true);
		this.ShowRoadPoints(true);
		labelWaveNumber.gameObject.SetActive(false);
		spriteButton.gameObject.SetActive(true);
		spriteButton.spriteName = "Wave_pt_s";
		this.ShowStar(starNumber, starTotal);
	}

	private void ShowRoadPoints(bool show)
	{
		if (this.roadPointsList == null)
		{
			this.roadPointsList = new List<UISprite>();
		}
		foreach (UISprite current in this.roadPointsList)
		{
			if (show)
			{
				current.gameObject.SetActive(true);
				current.color = FbLevelNormalItem.ROAD_OPEN_COLOR;
			}
			else
			{
				current.gameObject.SetActive(true);
				current.color = FbLevelNormalItem.ROAD_CLOSE_COLOR;
			}
		}
	}

	public void HideStar()
	{
		spriteStar.gameObject.SetActive(false);
		labelStarNumber.gameObject.SetActive(false);
	}

	public void ShowStar(int star, int total)
	{
		this.starNum = star;
		if (star == 0)
		{
			spriteStar.gameObject.SetActive(false);
			labelStarNumber.gameObject.SetActive(false);
			return;
		}
		// Totals above three use a text counter instead of the star sprite: 4 of 5 shows "4/5" in
		// white, and 5 of 5 shows it in green.
		if (total > 3)
		{
			spriteStar.gameObject.SetActive(false);
			labelStarNumber.gameObject.SetActive(true);
			if (star >= total)
			{
				labelStarNumber.color = FbLevelNormalItem.STAR_FULL_COLOR;
			}
			else
			{
				labelStarNumber.color = FbLevelNormalItem.STAR_COLOR;
			}
			labelStarNumber.text = string.Format("{0}/{1}", star, total);
		}
		else
		{
			spriteStar.gameObject.SetActive(true);
			labelStarNumber.gameObject.SetActive(false);
			// Only counts 0 to 3 have a sprite, and any other count keeps the previous sprite
			// name.
			switch (this.starNum)
			{
			case 0:
				spriteStar.spriteName = "star_000";
				break;
			case 1:
				spriteStar.spriteName = "star_001";
				break;
			case 2:
				spriteStar.spriteName = "star_002";
				break;
			case 3:
				spriteStar.spriteName = "star_003";
				break;
			}
		}
	}

	public void LinkMark(FbLevelItemMark mark)
	{
		this.waveMark = mark;
		// The link is two-way: the mark gets a back-reference and the item moves to the mark's
		// local position. A null mark only clears the link.
		if (mark != null)
		{
			mark.item = this;
			base.transform.localPosition = mark.transform.localPosition;
		}
	}

	public void OnClick()
	{
		if (this.isShow && this.waveMark != null)
		{
			this.waveMark.OnBtnOpenClicked();
		}
	}

	public void PlayOpenEffect()
	{
		this.isPlayingOpenEffect = true;
		this.openEffectStep = 0;
		this.openEffectTimer = 1f;
		base.gameObject.SetActive(true);
	}

	public bool UpdateOpenEffect(float deltaTime)
	{
		// Each call subtracts the frame time and acts only once the timer has run out, so each
		// step waits for the delay set by the step before it.
		this.openEffectTimer -= deltaTime;
		if (this.openEffectTimer > 0f)
		{
			return false;
		}
		// Reveals one road point per step, 0.2 s apart. With three points, they appear at about
		// 1.0, 1.2 and 1.4 s, and the jump to step 10 comes at 1.6 s.
		if (this.openEffectStep < this.roadPointsList.Count)
		{
			UISprite uISprite = this.roadPointsList[this.openEffectStep];
			this.openEffectStep++;
			this.openEffectTimer = 0.2f;
			if (uISprite != null)
			{
				uISprite.color = FbLevelNormalItem.ROAD_OPEN_COLOR;
				uISprite.gameObject.SetActive(true);
				UIAnimCenter.StartAnim(FbLevelMap.instance.GetInstanceID(), uISprite.transform, CurveMethod.Scale_Appear, this.openEffectTimer, null, false);
			}
		}
		else if (this.openEffectStep < 10)
		{
			// The jump does not reset the expired timer, so the button reveal at step 10 runs on
			// the very next call.
			this.openEffectStep = 10;
		}
		else if (this.openEffectStep == 10)
		{
			this.openEffectStep++;
			this.openEffectTimer = 0.2f;
			this.spriteButton.spriteName = "Wave_pt_s";
			this.spriteButton.gameObject.SetActive(true);
			UIAnimCenter.StartAnim(FbLevelMap.instance.GetInstanceID(), this.spriteButton.transform, CurveMethod.Scale_Appear, this.openEffectTimer, null, false);
		}
		else if (this.openEffectStep == 11)
		{
			// In the final step the method clears the playing flag and the global new-wave flag,
			// then opens the wave detail panel. Only this step returns true.
			this.isPlayingOpenEffect = false;
			RoleDataCenter.isNewNormalWaveOpened = false;
			UIFbLevelPanel.OpenWaveDetailPanel();
			return true;
		}
		return false;
	}

	public void ShowLevelText(bool show, string str = null)
	{
		if (show)
		{
			// The colour and text are set only when showing, so hiding keeps the old text.
			this.labelOpenLevel.color = Color.red;
			this.labelOpenLevel.text = str;
		}
		this.labelOpenLevel.gameObject.SetActive(show);
	}
}
