/*
 * Shows the rewards of one lottery draw. SetInfo stores the reward list, looks up the lottery
 * template by id, lays out the buttons and restarts the award grid animation. When that animation
 * ends, OnJumpAnimation scales in popUpObj. The close and again buttons hand control back to
 * TreasureUIpanel through its static Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao;

public class TreasureRewardPanel : UIPanelCtrlBase
{
	public AwardGridCtrl awardCtrl;

	public FbJieSuanWinAwardGridAnimation awardGridAnimation;

	public GameObject popUpObj;

	public GameObject btnAgain;

	public GameObject btnOK;

	public static Vector3 OKBtnPositionLeft = new Vector3(-118f, 0f, 0f);

	public static Vector3 OKBtnPositionCenter = new Vector3(0f, 0f, 0f);

	private List<LotteryRewardInfo> resultMsg;

	private LotteryTemplateVO treasureTmp;

    public bool test = false;

	/// <summary>
	/// Re-applies the last stored data when test is set, so SetInfo must have run before;
	/// treasureTmp.ID is read directly.
	/// </summary>
	private void Update ()
	{
        if (test)
        {
            SetInfo(resultMsg, treasureTmp.ID);
            test = false;
        }
	}

	private void InitUI ()
	{
		this.awardGridAnimation.gameObject.SetActive (false);
	}

	protected override void _OnOpen (params object[] obj)
	{
		if (obj == null || obj.Length == 0) {
			Debug.LogError ("TreasureRewardPanel: no open parameters");

			return;
		}

		// Expects obj[0] as the reward list and obj[1] as the int lottery id; a single parameter
		// is ignored without any log.
		if (obj.Length >= 2) {
			this.SetInfo ((List<LotteryRewardInfo>)obj [0], (int)obj [1]);
		}
	}

	protected override void _OnClose ()
	{
		BeginnersGuideLogic.ProcessEvent (EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
	}

	/// <summary>
	/// Order matters: InitUI hides the grid, ShowTitle shows and replays it, and ShowBtn then hides
	/// popUpObj until the animation's end callback shows it again.
	/// </summary>
	public void SetInfo (List<LotteryRewardInfo> rewardinfo, int lotteryId)
	{
		this.InitUI ();
		this.resultMsg = rewardinfo;
		this.treasureTmp = LotteryTemplateVODataCenter.GetTemplateVO (lotteryId, true);
		this.ShowTitle ();
		this.ShowBtn ();
	}

	public void ShowBtn ()
	{
		// With 10 rewards, OK moves to (-118, 0, 0) beside a visible Again button; with 1 reward,
		// OK is centred and Again is hidden.
		if (this.resultMsg.Count > 1) {
			this.btnOK.transform.localPosition = TreasureRewardPanel.OKBtnPositionLeft;
		} else {
			this.btnOK.transform.localPosition = TreasureRewardPanel.OKBtnPositionCenter;
		}
		this.btnAgain.SetActive (this.resultMsg.Count > 1);
		this.popUpObj.SetActive (false);
	}

	public void ShowTitle ()
	{
		this.SetGetMoneyNumInfo ();
	}

	public void SetGetMoneyNumInfo ()
	{
		if (this.treasureTmp != null) {
			// Type 3 goes through ShowGetMoneyNum, which also ends in ShowAwardGrid, so every
			// branch shows the same grid.
			if (this.treasureTmp.treasureType == 3) {
				this.ShowGetMoneyNum ();
			} else {
				this.ShowAwardGrid ();
			}
		} else {
			this.ShowAwardGrid ();
		}
	}

	public void ShowGetMoneyNum ()
	{
		this.ShowAwardGrid ();
	}

	public void ShowAwardGrid ()
	{
		this.awardGridAnimation.gameObject.SetActive (true);
        awardCtrl.ShowAwards(resultMsg);
		this.awardGridAnimation.Play (new AnimationPlayEndDelegate (this.OnJumpAnimation));
	}

	public void OnClickClose ()
	{
		base.CloseClick ();
		// When the skip toggle is off, the luck animation plays on the main panel; when it is on,
		// the lottery display request is sent instead.
		if (!TreasureUIpanel.Instance.isJumpAnimator) {
			TreasureUIpanel.Instance.SetEffectStart ();
		} else {
			LotteryCGMessage.CG_Show_Lottery (true);
		}
	}

	public void OnJumpAnimation ()
	{
		this.popUpObj.SetActive (true);
		// Grows popUpObj from 0.01 to full scale over 0.5, keyed by this instance id so that
		// OnDisable can stop it.
		UIAnimCenter.StartAnim (base.GetInstanceID (), this.popUpObj.transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_Appear, 0.5f, null, false);
	}

	private void OnDisable ()
	{
		UIAnimCenter.StopAnim (base.GetInstanceID ());
	}

	public void OnBtnTreasureAgainClick ()
	{
		LotteryCGMessage.CG_Show_Lottery(true);

		if (TreasureUIpanel.Instance != null) {
			// Draws the same lottery again with a count of 10; the null check covers only this
			// request, not the show request above.
			LotteryCGMessage.CG_Lottery (this.treasureTmp.ID, Convert.ToInt32 (10), true);
		}
		
		base.CloseClick ();
	}
}
