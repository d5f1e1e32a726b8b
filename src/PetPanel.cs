/*
 * Drives the pet upgrade screen. On open it asks for pet info and beast data, then fills the
 * header, wish bar, star row, soul slots and attribute panel from the current pet's template.
 * Upgrades go out through OnPetUp, either from a tap or repeatedly while the item is held, and
 * OnPetUp sends nothing while PetDataCenter.isWaitServer is set. The public effect entry points
 * (SetUpEffectFly, SetWishEffectFly) end by animating the wish bar, which LateUpdate interpolates
 * over 0.25 s. Leaving goes through EnsureQuit, which can first show a prompt about the pending
 * wish value.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class PetPanel : UIPanelCtrlBase {
    #region 成员

    #region 数据

    private int curPetID;
    /// <summary>
    /// Wish value copied from PetDataCenter when beast data arrives; EnsureQuit uses it to decide
    /// whether to prompt before closing.
    /// </summary>
    private int openWishValue;
    private int curWishValue;

    #endregion

    #region 公共数据

    #endregion

    #region 逻辑

    private PetTemplateVO petVO;
    /// <summary>
    /// Length in seconds of one wish-bar animation; LateUpdate compares sliderTimer against it.
    /// </summary>
    private const float sliderFreq = 0.25f;
    private float sliderTimer;
    /// <summary>
    /// The slider* values are fractions of the blessing threshold (0..1 for the bar). The anim*
    /// values below are raw wish counts used for the label text.
    /// </summary>
    private float sliderStartValue;
    private float sliderEndValue;
    private float sliderTotalValue;
    private float animStartValue;
    private float animEndValue;
    private bool isUpdateSlider;
    private bool isItemPressed;
    /// <summary>
    /// Time.time of the latest press. OnItemPress overwrites it, and Update reads it only while
    /// isItemPressed is true.
    /// </summary>
    private float pressTime = -1f;
    /// <summary>
    /// A press must last longer than this many seconds before Update treats it as a hold.
    /// </summary>
    private const float CLICK_ThRESHOLD = 0.2f;
    /// <summary>
    /// Minimum gap in seconds between two automatic OnPetUp calls during a hold.
    /// </summary>
    private const float TRIGGER_DURATION = 0.333f;
    private float preTriggerTime;
    /// <summary>
    /// The PlayerPrefs entry under this key is compared with the server date formatted as yyyyMMdd.
    /// </summary>
    private const string petPrefsKey = "PetPrefs";
    #endregion

    #region ui 面板对象

    public UILabel petName;
    public UISprite petAdvanceLevel;
    public UILabel powerValue;
    public UISlider wishSlider;
    public UILabel wishValueLabel;
    public UIIconCtrl strengthenIconCtrl;
    public UIIconCtrl advanceIconCtrl;
    public PetStarQualityCtrl starCtrl;
    public UIParticleEffect wishEffect;
    public UIParticleEffect upEffect;
    public UIParticleEffect advanceEffect;
    public UIParticleEffect critEffect;
    public Transform effectEndPos;
    public Transform upEffectStartPos;
    public GameObject strengthenGroup;
    public GameObject advanceGroup;
    public GameObject fullLevelObj;
    public GameObject notFullLevelObj;
    public PetAttributesCtrl petAttrCtrl;
    public UILabel curWishTips;
    public UICountDownTimer emptyWishTimer;
    public GameObject luckTipGameObject;
    public Transform luckTipTargetTransform;
    public GameObject autoObj;
    public GameObject cancelAutoObj;
    public GameObject autoGroup;
    public UIButton3 advanceBtn;
    public UIButton3 autoAdvanceBtn;
    public GodBeastEquipSoulCtrl[] soulList;
    #endregion

    #endregion

    /// <summary>
    /// Set on every open and not reset on close, so it keeps pointing at the last opened panel.
    /// </summary>
    private static PetPanel instance;

    public static PetPanel Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Resets the auto buttons to their idle state and registers ReceivePetData, so the screen
    /// fills only once beast data is available.
    /// </summary>
    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        instance = this;
        autoObj.SetActive(true);
        cancelAutoObj.SetActive(false);
        PetCGMessage.CG_Show_Pet_Info(true);
        DynamicDataCenter.RequestData(EmDataType.BeastData, ReceivePetData);
    }

    /// <summary>
    /// Runs each time beast data is delivered, so the whole screen is rebuilt from PetDataCenter on
    /// every update.
    /// </summary>
    private void ReceivePetData(params object[] objs) {
        curPetID = PetDataCenter.curPetID;
        openWishValue = PetDataCenter.openWishValue;
        InitData();
        // The five slots show the souls installed in them (flagid1..flagid5).
        Pet pet = GodBeastDataCenter.beastPet;
        int[] souls = { pet.flagid1, pet.flagid2, pet.flagid3, pet.flagid4, pet.flagid5 };
        // Slot numbers passed to SetData are 1-based. soulList must not have more than five
        // entries, because souls has five elements.
        for (int i = 0; i < soulList.Length; i++) {
            soulList[i].SetData(souls[i], i + 1);
        }
    }
    private void SetAttr() {
        petAttrCtrl.SetAttr(petVO);
    }
    /// <summary>
    /// A pet ID of 0 leaves every widget untouched, including the timer and the groups.
    /// </summary>
    private void InitData() {
        if (curPetID == 0) {
            return;
        }
        petVO = PetTemplateVODataCenter.GetTemplateVO(curPetID);
        //上部界面
        strengthenIconCtrl.SetInfo(petVO.starUpID, petVO.starUpType, petVO.starUpNum);

        advanceIconCtrl.SetInfo(petVO.advancedId, petVO.advancedType, petVO.advancedNum);

        // Start and end are the same value and isUpdate is false, so the bar jumps to the stored
        // value without animating.
        SetSliderValue(openWishValue, openWishValue);

        petName.text = petVO.sacredName;
        powerValue.text = PetDataCenter.curPetPower.ToString();
        petAdvanceLevel.spriteName = MUtils.GetPetAdvanceSpriteName(petVO.sacredLv);
        DisplayModelManager.ShowModel(petVO.model, true, EmModelDisplayType.PetModelDisplayInfo);
        // Uses the first template with the same sacredLv whose upgradeType is not 1 to get the
        // total star count. For example, a current sacredStar of 4 and a match with sacredStar 10
        // light 3 yellow stars out of 9 white ones.
        for (int i = 0; i < PetTemplateVODataCenter.instance.array.Length; i++) {
            var vo = PetTemplateVODataCenter.instance.array[i];
            if (petVO.sacredLv == vo.sacredLv && vo.upgradeType != 1) {
                starCtrl.SetStar(petVO.sacredStar - 1, vo.sacredStar - 1);
                break;
            }
        }

        // 计算空愿倒计时，如果不为空
        var petTempVo = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
        // Remaining time is lastTime plus cleaningTime minus server time. For example, 1000 + 3600
        // − 2000 leaves 2600 to count down.
        var timer = PetDataCenter.lastTime + petTempVo.cleaningTime - SystemDataCenter.GetServerTime();
        // The countdown appears only while time remains and the template's upgradeType is not 0.
        if (timer > 0 && petTempVo.upgradeType != 0) {
            emptyWishTimer.gameObject.SetActive(true);
            emptyWishTimer.enabled = true;
            emptyWishTimer.StartCountDown(timer, gameObject, "endTimer");
            emptyWishTimer.SetShowTimeFunc(SetCountDownTimer);
        } else {
            emptyWishTimer.gameObject.SetActive(false);
        }

        // upgradeType 1 shows the strengthen group, 2 shows the advance group and 0 shows the
        // full-level object. Any non-zero value shows the not-full-level, auto and effect-target
        // objects.
        strengthenGroup.SetActive(petVO.upgradeType == 1);
        advanceGroup.SetActive(petVO.upgradeType == 2);
        fullLevelObj.SetActive(petVO.upgradeType == 0);
        notFullLevelObj.SetActive(!(petVO.upgradeType == 0));
        autoGroup.gameObject.SetActive(!(petVO.upgradeType == 0));
        effectEndPos.gameObject.SetActive(!(petVO.upgradeType == 0));
        SetAttr();
    }
 

    /// <summary>
    /// Formatting callback the countdown timer calls with the remaining time. It appends a
    /// localized suffix to the hour-minute-second text.
    /// </summary>
    private void SetCountDownTimer(long timer, UILabel label) {
        label.text = MUtils.GetHourMinuteSecondString(timer) + StormLocalization.Get("PetPanel_tip02");
    }

    /// <summary>
    /// Stopping the timer and releasing the shared model display lets another panel use the display
    /// while this one is paused.
    /// </summary>
    protected override void _OnPause() {
        base._OnPause();
        emptyWishTimer.enabled = false;
        DisplayModelManager.Release();
    }

    /// <summary>
    /// The model is shown again only if InitData has already loaded a template.
    /// </summary>
    protected override void _OnResume() {
        base._OnResume();
        emptyWishTimer.enabled = true;
        if (petVO != null) {
            DisplayModelManager.ShowModel(petVO.model, true, EmModelDisplayType.PetModelDisplayInfo);
        }
    }

    /// <summary>
    /// Removing the callback keeps beast-data deliveries from reaching this panel after it closes.
    /// </summary>
    protected override void _OnClose() {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, ReceivePetData);
        DisplayModelManager.Release();
    }

    /// <summary>
    /// Ends any hold first so auto-upgrading stops. The prompt appears only when wish value is
    /// pending and the stored prefs string is not today's server date. It receives the same
    /// remaining time InitData computes and closes the panel through CloseClick. In every other
    /// case the panel closes at once.
    /// </summary>
    public void EnsureQuit() {
        OnItemRelease();
        string petPrefsStr = PlayerPrefs.GetString(petPrefsKey);
        if (openWishValue > 0) {
            if (petPrefsStr == string.Empty || petPrefsStr != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd")) {
                var temp = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
                long leaveTime = PetDataCenter.lastTime + temp.cleaningTime - SystemDataCenter.GetServerTime();
                UILogPromptPanel promptPanel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", new object[] { leaveTime, EMPTYPROMPTTYPE.PetTip }) as UILogPromptPanel;
                promptPanel.SetClickFunc(CloseClick, null);
            } else {
                CloseClick();
                return;
            }
        } else {
            CloseClick();
            return;
        }
    }

    //长按计时
    void Update() {
        // Because OnItemPress sets preTriggerTime to the press time, the first trigger comes 0.333
        // s after the press and later ones follow every 0.333 s. For a press at t=10, that is
        // about 10.333, 10.666 and so on.
        if (isItemPressed && Time.time - pressTime > CLICK_ThRESHOLD) {
            if (Time.time - preTriggerTime < TRIGGER_DURATION) return;
            OnPetUp();
            preTriggerTime = Time.time;
        }
    }

    void LateUpdate() {
        // The timer advances every frame, but it only matters while an animation runs, because
        // SetSliderValue resets it to 0 when an animation starts.
        sliderTimer += Time.deltaTime;
        if (isUpdateSlider) {
            if (sliderTimer > sliderFreq) {
                // On the last frame the bar snaps to its exact end, and the label switches from a
                // bare count to "value/total".
                isUpdateSlider = false;
                wishSlider.value = sliderEndValue;
                wishValueLabel.text = animEndValue + "/" + sliderTotalValue;
                // Reaching or passing the threshold plays the advance effect, then AdvanceSuccess.
                // An animation that started from 0 requests pet info again.
                if (animEndValue >= sliderTotalValue) {
                    advanceEffect.Play(0.5f, AdvanceSuccess);
                }
                if (animStartValue == 0) {
                    PetCGMessage.CG_Show_Pet_Info(true);
                }

            } else {
                // Linear interpolation by sliderTimer/sliderFreq. From 20 to 60 of 100, at 0.125 s
                // the bar is at 0.4 and the label reads 40.
                wishSlider.value = sliderStartValue + ((sliderEndValue - sliderStartValue) * sliderTimer / sliderFreq);
                wishValueLabel.text = (int)(animStartValue + ((animEndValue - animStartValue) * sliderTimer / sliderFreq)) + (string.Empty);
                SetCurWishTip(wishSlider.value);
            }
        }
    }

    /// <summary>
    /// 一键进阶成功
    /// </summary>
    private void AdvanceSuccess() {
        OnItemRelease();
        var panel = UIPanelManagerLocal.instance.TryGetPanel("City/PetUpSuccessPanel");
        if (panel != null) {
            if (!panel.isUIActive) {
                UIPanelManagerLocal.instance.OpenPanel("City/PetUpSuccessPanel", PetUpSuccessType.PetAdvance);
            }
        } else {
            UIPanelManagerLocal.instance.OpenPanel("City/PetUpSuccessPanel", PetUpSuccessType.PetAdvance);
        }
    }

    /// <summary>
    /// 设置圣灵祝福滑动条
    /// </summary>
    /// <param name="startValue"></param>
    /// <param name="endValue"></param>
    /// <param name="isUpdate"></param>
    public void SetSliderValue(float startValue, float endValue, bool isUpdate = false) {
        petVO = PetTemplateVODataCenter.GetTemplateVO(curPetID);
        sliderTotalValue = petVO.thresholdValueOfBlessing;
        animStartValue = startValue;
        animEndValue = endValue;
        sliderStartValue = startValue / sliderTotalValue;
        sliderEndValue = endValue / sliderTotalValue;
        wishValueLabel.text = startValue + "/" + sliderTotalValue;
        if (isUpdate) {
            isUpdateSlider = true;
            sliderTimer = 0f;
        } else {
            wishSlider.value = endValue / sliderTotalValue;
            SetCurWishTip(wishSlider.value);
        }
    }

    /// <summary>
    /// 设置滑动条下面的tip
    /// </summary>
    /// <param name="tempValue"></param>
    private void SetCurWishTip(float tempValue) {
        // The tip text is chosen from the bar fraction, not from the raw wish count.
        curWishTips.text = PetDataCenter.GetCurrentPetTips(tempValue);
    }

    /// <summary>
    /// The start point is the sum of the start anchor's and its parent's local positions, putting
    /// it in the effect's frame. It then flies to effectEndPos over 0.2 s.
    /// </summary>
    public void SetUpEffectFly() {
        upEffect.Play(0.2f, SetUpEffectStop);
        upEffect.transform.localPosition = upEffectStartPos.localPosition + upEffectStartPos.parent.localPosition;
        TweenPosition.Begin(upEffect.gameObject, 0.2f, effectEndPos.localPosition);
    }

    /// <summary>
    /// Shows the crit tip first when the last upgrade rolled crits, then animates the bar from the
    /// stored start wish to the new wish value.
    /// </summary>
    void SetUpEffectStop() {

        if (PetDataCenter.critNum > 0) {
            OnLuckDouble(PetDataCenter.critNum);
        }
        SetSliderValue(PetDataCenter.sliderStartWishValue, PetDataCenter.openWishValue, true);
    }

    public void SetWishEffectFly() {
        if (DisplayModelManager.instance.heroLevelUpEffect != null) {
            DisplayModelManager.instance.heroLevelUpEffect.Play();
        }
        wishEffect.Play(0.2f, SetWishEffectStop);
        TweenPosition.Begin(wishEffect.gameObject, 0.5f, effectEndPos.localPosition);
    }

    /// <summary>
    /// Past star 9 the screen only requests pet info again. Otherwise it lights star index
    /// sacredStar−1 (star 3 lights index 2) and, after that animation, fills the bar from 0 to
    /// curWishValue.
    /// </summary>
    void SetWishEffectStop() {
        PetTemplateVO tempVo = PetTemplateVODataCenter.GetTemplateVO(curPetID);
        if (tempVo.sacredStar > 9) {
            PetCGMessage.CG_Show_Pet_Info(true);
        } else {
            starCtrl.SetNewStar(tempVo.sacredStar - 1, () => {
                SetSliderValue(0, PetDataCenter.curWishValue, true);
            });
        }
    }

    /// <summary>
    /// A missing bag entry counts as 0 items. For example, with 3 items owned and 5 needed, it
    /// opens the material source panel and ends the hold so the repeat does not keep reopening that
    /// panel.
    /// </summary>
    public void OnPetUp() {
        if (!PetDataCenter.isWaitServer) {
            ItemDataInfo itemDataInfo = BagDataCenter.GetItemByID(petVO.advancedId);
            int petItemNum = (itemDataInfo == null) ? 0 : itemDataInfo.itemBagInfo.count;
            if (petItemNum < petVO.advancedNum) {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", petVO.advancedId, EItemType.NormalItem);
                OnItemRelease();
                return;
            } else {
                PetCGMessage.CG_Pet_Up(false);
                // This flag blocks further sends from OnPetUp while it stays set.
                PetDataCenter.isWaitServer = true;
            }
        }
    }

    public void OnAdvanceClick() {
        OnPetUp();
    }

    /// <summary>
    /// Sets preTriggerTime to the press time so the first automatic trigger waits a full
    /// TRIGGER_DURATION. The advance button stays disabled while the hold lasts.
    /// </summary>
    public void OnItemPress() {
        isItemPressed = true;
        pressTime = Time.time;
        preTriggerTime = pressTime;
        autoObj.SetActive(false);
        cancelAutoObj.SetActive(true);
        advanceBtn.isEnabled = false;
    }

    public void OnItemRelease() {
        isItemPressed = false;
        autoObj.SetActive(true);
        cancelAutoObj.SetActive(false);
        advanceBtn.isEnabled = true;
    }

    /// <summary>
    /// SetUnrealList rebuilds the shared ID list; the appearance panel opens only when at least one
    /// template qualifies.
    /// </summary>
    public void OnUnreal() {
        if (PetUnrealPanel.SetUnrealList().Count > 0) {
            UIPanelManagerLocal.instance.OpenPanel("City/PetUnrealPanel");
        } else {
            UIPopTipsManager.PopText(StormLocalization.Get("pet_Unreal_NotOpen"));
        }
    }

    public void OnCompoundSoulBtnClicked() {
        UIPanelManagerLocal.instance.OpenPanel("City/CompoundBeastSoulPanel");
    }

    /// <summary>
    /// 帮助按钮
    /// </summary>
    public void OnHelpBtnClicked() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("GodBeast_Help"));
    }

    /// <summary>
    /// 幸运一击
    /// </summary>
    /// <param name="tempStrike"></param>
    public void OnLuckDouble(int tempStrike) {
        var tipGameObj = Instantiate(luckTipGameObject) as GameObject;
        tipGameObj.transform.parent = transform;
        tipGameObj.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips tip = tipGameObj.GetComponent<UIEquipEnhanceSuccessTips>();
        tip.ShowTips(tempStrike + StormLocalization.Get("Pet_CritNum"), luckTipTargetTransform);
        critEffect.Stop(false);
        critEffect.Play();
    }
}
