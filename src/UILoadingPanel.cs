/*
 * Static front end for a single loading screen. Awake records the instance and hides it, Show and
 * Hide toggle it, and the progress, download and text calls change the shared static state it
 * draws. Update moves the bar one percent per frame toward the target set by UpdateLoadingPercent
 * or ShowDownload. When textures are shown, LoadTexture picks a loading entry by weight from those
 * that fit the player and sets the tip text, tip image and advertising image from it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//加载界面
public class UILoadingPanel : MonoBehaviour
{
	private static UILoadingPanel instance;

	public GameObject bg;
	public UISlider progressBar;
	public UILabel labelTip, labelNotice;
	public UITextureCtrl tipTexture, adTexture;

	private static float targetPercent = 0, curPercent = 0, downloadSize;
	private static bool showProgress, showTexture, showDownload;
	private static List<LoadingShowTemplateVO> loadingShowList;

	private void Awake()
	{
		// Static methods that touch the panel return early while this is null.
		instance = this;
			
		gameObject.SetActive(false);
		progressBar.gameObject.SetActive(true);
		labelTip.gameObject.SetActive(true);
		labelNotice.gameObject.SetActive(false);
	}

	public static void Show(bool showTex)
	{
		if(instance == null) return;

		showProgress = true;
		showTexture = showTex;
		curPercent = targetPercent = 0;
		instance.gameObject.SetActive(true);
		if (showTexture)
		{
			instance.bg.SetActive(true);
			instance.tipTexture.gameObject.SetActive(true);
			instance.adTexture.gameObject.SetActive(true);
			//设置贴图
			instance.LoadTexture();
		}
		else
		{
			instance.bg.SetActive(false);
			instance.tipTexture.gameObject.SetActive(false);
			instance.adTexture.gameObject.SetActive(false);
		}
	}
	
	public static void Hide()
	{
		if(instance == null) return;

		showProgress = false;
		showTexture = false;
		curPercent = 0;
		instance.gameObject.SetActive(false);
		instance.tipTexture.ReleaseTexture();
		instance.adTexture.ReleaseTexture();
	}

	private void Update()
	{
		if(showProgress && curPercent < targetPercent)
		{
			// Adds one percent each frame, so a target of 50 from 0 takes 50 frames; values above
			// 99 snap to 100.
			curPercent++;

			if(curPercent > 99)
			{
				curPercent = 100;
			}
			progressBar.value = curPercent * .01f;
		}
	}

	public static void SetLoadingPercent(float cur)
	{
		curPercent = targetPercent = 0;
	}

	public static void UpdateLoadingPercent(float from, float to)
	{
		if(instance == null) return;

		// curPercent only moves forward to from and never back, so a lower from keeps the current
		// position.
		targetPercent = to;
		if(curPercent < from) curPercent = from;
		instance.progressBar.value = curPercent * .01f;
	}

	public static void ShowDownload(int cur, int total)
	{
		if(instance == null) return;

		downloadSize = total;
		showDownload = total > 0;
		if(showDownload)
		{
			//如果Loading界面没有显示,则显示Loading界面
			if(!instance.gameObject.activeSelf)
			{
				instance.gameObject.SetActive(true);
			}
			// The target is one file ahead of the current one: file 2 of 10 sets from to 20 and to
			// to 30.
			UpdateLoadingPercent(100f * cur / downloadSize, 100f * (cur + 1) / downloadSize);
		}
	}

	public static void HideDownload()
	{
		showDownload = false;
	}

	public static void SetText(string tip, string notice = null)
	{
		if(instance == null) return;

		instance.labelTip.text = tip;
		if(notice == null)
		{
			instance.labelNotice.gameObject.SetActive(false);
		}
		else
		{
			instance.labelNotice.gameObject.SetActive(true);
			instance.labelNotice.text = notice;
		}
	}

	private void LoadTexture()
	{
		//找到所有符合条件的表
		if (loadingShowList == null)
		{
			loadingShowList = new List<LoadingShowTemplateVO>(LoadingShowTemplateVODataCenter.instance.array.Length);
		}
		loadingShowList.Clear();
		int heroLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int signInDays = SignInLogic.GetSignInDays(1);
		int notChargingFlag = ChargeDataCenter.GetFirstChargeStatus() == 0 ? 1 : 0;

		int totalWeight = 0;
		int matchLimit = 0;
		// Right after login, only the entry with id 10000 is offered.
		if (Main.prevState == GameState.GS_LOGIN)
		{
			LoadingShowTemplateVO temp = LoadingShowTemplateVODataCenter.GetTemplateVO(10000);
			if (temp != null)
			{
				loadingShowList.Add(temp);
				totalWeight += temp.weight;
			}
		}
		else
		{
			foreach(LoadingShowTemplateVO temp in LoadingShowTemplateVODataCenter.instance.array)
			{
				matchLimit = 0;
				// A condition with a negative bound is skipped, and an entry is kept when any
				// single condition matches, not only when all do.
				if(temp.levelMin >= 0 && temp.levelMin <= heroLv && heroLv <= temp.levelMax)
				{
					matchLimit++;
				}
				if(temp.signinTimesMin >= 0 && temp.signinTimesMin <= signInDays && signInDays <= temp.signinTimesMax)
				{
					matchLimit++;
				}
				if(temp.vipMax >= 0 && vipLv <= temp.vipMax)
				{
					matchLimit++;
				}
				if(temp.hasnotRecharged >= 0 && notChargingFlag == temp.hasnotRecharged)
				{
					matchLimit++;
				}
				if(matchLimit > 0)
				{
					loadingShowList.Add(temp);
					totalWeight += temp.weight;
				}
			}
		}

		LoadingShowTemplateVO temp2 = null;
		if (loadingShowList.Count == 1)
		{
			temp2 = loadingShowList[0];
		}
		else
		{
			// Weighted pick: Random.Range with int bounds excludes the maximum, so rnd runs from 1
			// to totalWeight; with weights 3 and 5, rnd 4 falls past the first range 1..3 into
			// 4..8 and picks the second entry.
			int rnd = UnityEngine.Random.Range(1, totalWeight + 1);
			totalWeight = 0;
			for(int i = 0; i < loadingShowList.Count; i++)
			{
				temp2 = loadingShowList[i];
				if(totalWeight + 1 <= rnd && rnd <= totalWeight + temp2.weight)
				{
					break;
				}
				totalWeight += temp2.weight;
				temp2 = null;
			}
		}
		// Reached when no entry matched, because then the list is empty and the loop never runs.
		if (temp2 == null)
		{
			Debug.LogError("No loading show found, It should not happen!");
			return;
		}

		// A tipID of 0 means a random tip is taken from the tips table.
		if(temp2.tipID == 0)
		{
			temp2.tipID = UnityEngine.Random.Range(1, LoadingTipsTemplateVODataCenter.instance.array.Length);
		}
		LoadingTipsTemplateVO temp3 = LoadingTipsTemplateVODataCenter.GetTemplateVO(temp2.tipID);
		labelTip.text = StormLocalization.Get(temp3.desID);
		if (tipTexture != null)
		{
			if (temp3.textureID > 0)
			{
				tipTexture.SetTexture(temp3.textureID);
			}
			else
			{
				tipTexture.ReleaseTexture();
			}
		}
		if(adTexture != null)
		{
			adTexture.SetTexture(temp2.advertisingID);
		}
	}
}
