/*
 * Drives the detail view for one harem entry: it shows the model, the favor bar and bonus, and the
 * counts of interactions left and gift items owned. An interaction plays ShaiziAnimation and then
 * opens one of two panels at random; HaremSleepActivityPanel later calls DoSomethingAfterInteract
 * through the static instance, which sends the interaction request, and the reply in
 * Harem_Interact raises the local count and favor. A gift click sends an award request, and
 * Harem_Reward plays the reward animation and raises favor by giftLiking. isHaveReward blocks
 * repeat gift requests until the favor count-up ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FengBao;

public class UIHaremSinglePanel : UIPanelCtrlBase
{
    public enum ComeBackDataType
    {
        None = 0, // 关闭显示
        Interact , // 互动
        Reward, // 奖励
    }

    /// <summary>
    /// Set in Awake and read by HaremSleepActivityPanel to report back; it holds the last instance
    /// that woke.
    /// </summary>
    private static UIHaremSinglePanel _instance;
    public static UIHaremSinglePanel GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Shared by every instance; played on the model on opening and after each interaction or gift.
    /// </summary>
    private static ModelAnimation[] animationArrayCheer = new ModelAnimation[]
    {
     new ModelAnimation(AniType.ChuSheng01, MTAni.None, true),
      new ModelAnimation(AniType.DaiJi01, 4)
    };
    private static VoidDelegate ih;
    public UIEventListener interactBtn;
    public UIEventListener rewardBtn;
    public UISlider slider;
    public UILabel attributeAdd;
    public UILabel rateNum;
    public UIHaremPanel.SingleHaremData currentData;
    private HaremConstantTemplateVO constantHarem;
    public HaremSkillsContainer tabPanel;
    public UILabel interactLeftTime;
    public UILabel rewardLeftTime;
    public UIAnimManager waveInfoAM;
    public UILabel waveLabel;

    /// <summary>
    /// The key includes the role key, so the tip choice is kept per role; the initialiser reads
    /// role data when the component is created.
    /// </summary>
    private string playerpreKey = "HaremKey" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;

    /// <summary>
    /// True from a sent gift request until FavorNumAnimationPlay finishes counting; RewardHander
    /// ignores clicks meanwhile.
    /// </summary>
    private bool isHaveReward = false;

    public GameObject nottipsPanel;
    public GameObject nottipsContent;
    public UIToggle tishiToggle;
    public UIEventListener CloseTipsBtn;
    public GameObject ShaiziContainer;
    public Animation ShaiziAnimation;
    public GameObject butterflyObj;
    public MoveToTargetAnimation rewardAni;
    public UIImageCtrl imgctr;
    public UIParticleEffect successAni;
    public GameObject successInteractAni;
    //===========================动画相关
    public Transform leftContainer;
    public Transform rightContainer;
    public Transform bomContainer;
    public UIAnimManager wholeUIAni;
    public HaremInteractDialog dialogCtr;

    public GameObject MaskObj;


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Resets the tip panel, mask, toggle and effects first, so state left from an earlier
        // opening does not show.
        Initeview();
        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }

        ItemTemplateVO imgdata = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        imgctr.SetImage(imgdata.piture);

        // obj[0] must be the SingleHaremData of the chosen entry; all later favor and count
        // updates change this same object.
        currentData = obj[0] as UIHaremPanel.SingleHaremData;
        SetViewInfo(currentData.fitNum);

        HeroTemplateVO htvo = HeroTemplateVODataCenter.GetTemplateVO(currentData.haremdata.heroID);
        DisplayModelManager.ShowModel(htvo.model, true, EmModelDisplayType.haremDisplayInfo);
        DisplayModelManager.instance.showModelCtrl.AddButterflyInMode(butterflyObj);
        RegistEvent();

        DynamicDataCenter.RequestData(EmDataType.Harem_Interact, Harem_Interact, true);
        DynamicDataCenter.RequestData(EmDataType.Harem_Award, Harem_Reward, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, itemDataUpdate, true);

        tabPanel.SetOwnAttributesList(currentData);
        ShowWaveInfo(StormLocalization.Get(currentData.haremdata.palace));
        ModeAndAudioPlay();
    }

    private void itemDataUpdate(params object[] paras)
    {
        setLeftRewardTimes();
    }

    private void CloseTipsHander(GameObject go)
    {
        // Scales the tip content down over 0.2 s, then hides the tip panel and starts
        // StartToShaizi.
        UIAnimCenter.StartAnim(GetInstanceID(), nottipsContent.transform, Vector3.one, Vector3.zero, CurveMethod.Scale_Jump, 0.2f, delegate
        {
            nottipsPanel.SetActive(false);
            StartToShaizi();
        }, false);
    }

    public void CloseNotTipsPanel()
    {
        nottipsPanel.SetActive(false);
    }

    private void OnDisable()
    {
        // Stops every UIAnimCenter animation started under this instance's ID, which covers the
        // tip scaling and the interaction fly-in.
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    private void Initeview()
    {
        successAni.Stop(false);
        dialogCtr.ClosePanel();
        nottipsPanel.SetActive(false);
        rewardAni.gameObject.SetActive(false);
        MaskObj.gameObject.SetActive(false);
        tishiToggle.value = false;
        isHaveReward = false;
        successInteractAni.gameObject.SetActive(false);
    }

    private void RegistEvent()
    {
        interactBtn.onClick = InteractHander;
        rewardBtn.onClick = RewardHander;

        // Ticking stores today's date as yyyy-MM-dd under playerpreKey; InteractHander compares it
        // with the current date to skip the tip for the rest of that day. Unticking deletes the
        // key.
        EventDelegate.Add(tishiToggle.onChange, delegate()
        {
            if (tishiToggle.value)
            {
                PlayerPrefs.DeleteKey(playerpreKey);
                PlayerPrefs.SetString(playerpreKey, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            else
            {
                PlayerPrefs.DeleteKey(playerpreKey);
            }
        });
        CloseTipsBtn.onClick = CloseTipsHander;
    }


    private void ModeAndAudioPlay()
    {
        DisplayModelManager.instance.showModelCtrl.SetAnimaArray(animationArrayCheer);
        AudioMgr.PlaySound(18);
    }

    // 隐藏UI 本身活动动画执行
    private void HideWholeUI()
    {
        // Moves the left, right and bottom containers away from their places while ShaiziAnimation
        // plays; DealAfterInteract later runs wholeUIAni.
        leftContainer.localPosition = new Vector3(-200, 0, 0);
        rightContainer.localPosition = new Vector3(400, 0, 0);
        bomContainer.localPosition = new Vector3(0, -200, 0);
    }

    


    private void ShowWaveInfo(string text)
    {
        waveLabel.text = text;
        if (waveInfoAM != null)
        {
            waveInfoAM.Play();
        }
    }

    #region 基础的显示数据

    private void SetViewInfo(int favor)
    {
        SetViewInfoByFavor(favor);
        setLeftRewardTimes();
        SetLeftInteractTimes();
    }

    //==================传送礼物相关
    private void Harem_Reward(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        setLeftRewardTimes();
        // Started by string name, which must match the name passed to StopCoroutine.
        StartCoroutine("AnimationToShowReward");
    }

    private IEnumerator AnimationToShowReward()
    {
        MaskObj.gameObject.SetActive(true);

        rewardAni.gameObject.SetActive(true);
        rewardAni.Play();

        yield return new WaitForSeconds(0.8f);
        successAni.Stop(false);
        successAni.Play();

        yield return new WaitForSeconds(0.5f);
        MaskObj.gameObject.SetActive(false);

        StopCoroutine("AnimationToShowReward");
        ModeAndAudioPlay();
       
        // The count-up starts from the old favor and runs giftLiking steps, while fitNum is raised
        // at once so the tab refresh already sees the new value; at upperLimit no count-up runs.
        if (currentData.fitNum < currentData.haremdata.upperLimit)
        {
            StartCoroutine(FavorNumAnimationPlay(currentData.fitNum, constantHarem.giftLiking));
            currentData.fitNum += constantHarem.giftLiking;
            tabPanel.RefreshOwnAttributesList(currentData);
        }
    }

    private void setLeftRewardTimes()
    {
        ItemTemplateVO imgdata = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        CommonItemInfoBundle commoData = MaterialOriginPanel.GetCommonItemInfo(imgdata.type, imgdata.itmeID);
        // The count label is hidden when none are owned; itemDataUpdate calls this again whenever
        // slot items change.
        rewardLeftTime.gameObject.SetActive(commoData.ownCount > 0);
        if (commoData.ownCount > 0)
        {
            rewardLeftTime.text = commoData.ownCount.ToString();
        }
    }

    // 互动效果
    private void Harem_Interact(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        // The local count only rises while below the limit; the dialog and label refresh run for
        // every reply.
        if (currentData.interactTime < constantHarem.interactionTimes)
        {
            currentData.interactTime++;
            interactLeftTime.text = (constantHarem.interactionTimes - currentData.interactTime).ToString();

            if (currentData.fitNum < currentData.haremdata.upperLimit)
            {
                StartCoroutine(FavorNumAnimationPlay(currentData.fitNum, constantHarem.likingDegree));
                currentData.fitNum += constantHarem.likingDegree;
                tabPanel.RefreshOwnAttributesList(currentData);
            }
        }
        DealAfterInteract(true);
        SetLeftInteractTimes();
    }

    // 配合动画过程 交互
    public void DoSomethingAfterInteract()
    {
        // With interactions left the request goes to the server and its reply returns through
        // Harem_Interact, which shows the dialog with the fly-in; once the limit is used, no
        // request is sent and the dialog opens without it.
        if (currentData.interactTime < constantHarem.interactionTimes)
        {
            HaremCGMessage.CG_Harem_Interact(currentData.haremdata.heroID);
        }
        else
        {
            GetInstance().DealAfterInteract(false);
        }
    }

    public void DealAfterInteract(bool isshowAni)
    {
        // The callback replays wholeUIAni and the cheer animation; the fly-in runs only when
        // called from Harem_Interact.
        dialogCtr.ShowPanel(delegate {
            wholeUIAni.Play();
            DisplayModelManager.instance.showModelCtrl.SetAnimaArray(animationArrayCheer);
            if (isshowAni)
            {
                FlyInteractAnimation();
            }
        });
    }

    private void FlyInteractAnimation()
    {
        MaskObj.gameObject.SetActive(true);
        successInteractAni.SetActive(true);
        Vector3 orgin = Vector3.zero;
        Vector3 dest = rateNum.transform.localPosition;
        // MaskObj stays on for the 0.8 s flight from zero to the favor label; OnAnimFinished lifts
        // it and puts the effect back at zero for the next flight.
        UIAnimCenter.StartAnim(GetInstanceID(), successInteractAni.transform, orgin, dest, CurveMethod.Pos_EaseOut, 0.8f, OnAnimFinished, false);
    }

    private void OnAnimFinished()
    {
        MaskObj.gameObject.SetActive(false);
        successInteractAni.gameObject.SetActive(false            );
        successInteractAni.transform.localPosition = Vector3.zero;
    }

    private void SetLeftInteractTimes()
    {
        // E.g. a limit of 5 with 5 used gives 0 and hides the label.
        int lefttime = constantHarem.interactionTimes - currentData.interactTime;
        interactLeftTime.gameObject.SetActive(lefttime > 0);
        if (lefttime > 0)
        {
            interactLeftTime.text = lefttime.ToString();
        }
    }

    private IEnumerator FavorNumAnimationPlay(int tempfavor, int favorNum)
    {
        int times = 0;
        
        // Raises the shown favor by one per fixed update, capped at upperLimit, so a gift of 20
        // takes 20 physics steps; tempfavor is a copy, so currentData.fitNum is not touched here.
        while (times < favorNum)
        {
            yield return new WaitForFixedUpdate();
            times++;

            tempfavor++;
            if (tempfavor > currentData.haremdata.upperLimit)
            {
                tempfavor = currentData.haremdata.upperLimit;
            }

            SetViewInfoByFavor(tempfavor);
            if (times == favorNum)
            {
                // The last step re-enables gift clicks, also after an interaction count-up.
                isHaveReward = false;
            }
        }
    }

    private void SetViewInfoByFavor(int favor)
    {
        // Bonus and bar move in steps of 100 favor: favor 350 gives percent 3, the label "30%" and
        // a bar of 300/upperLimit, while rateNum shows the exact 350 in NGUI colour markup.
        int percent = favor / 100;
        attributeAdd.text = string.Format("{0}%", percent * 10);
        rateNum.text = string.Format("[00ff00]{0}[-]/{1}", favor, currentData.haremdata.upperLimit);
        slider.value = (float)(percent * 100) / currentData.haremdata.upperLimit;
    }
    #endregion

    #region 按钮事件相关
    // 礼物相关
    private void RewardHander(GameObject go)
    {
        if (isHaveReward)
        {
            return;
        }

        ItemTemplateVO imgdata = ItemTemplateVODataCenter.GetTemplateVO(constantHarem.giftId);
        CommonItemInfoBundle commoData = MaterialOriginPanel.GetCommonItemInfo(imgdata.type, imgdata.itmeID);
        // Without a gift item MaterialOriginPanel opens and no request is sent; isHaveReward is
        // set only once a request goes out.
        if (commoData.ownCount < 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 50, 8);
            return;
        }

        HaremCGMessage.CG_Harem_Award(currentData.haremdata.heroID);
        isHaveReward = true;
    }

    private void InteractHander(GameObject go)
    {
        // Past the limit the tip panel scales in unless the stored date equals today, in which
        // case StartToShaizi runs directly; the tip's close button then starts it.
        if (currentData.interactTime >= constantHarem.interactionTimes)
        {
            string lastpalyerTime = PlayerPrefs.GetString(playerpreKey);
            string today = System.DateTime.Now.ToString("yyyy-MM-dd");
            if (lastpalyerTime.Equals(today))
            {
                StartToShaizi();
            }
            else
            {
                nottipsPanel.SetActive(true);
                UIAnimCenter.StartAnim(GetInstanceID(), nottipsContent.transform, Vector3.zero, Vector3.one, CurveMethod.Scale_Jump, 0.2f, delegate
                {
                }, false);
            }
        }
        else
        {
            StartToShaizi();
        }
    }

    private void StartToShaizi()
    {
        HideWholeUI();
        ShaiziContainer.SetActive(true);
        // The int overload of Random.Range excludes the upper bound, so index is 0 or 1; it picks
        // the clip and, 2.2 s later in LaterShowCellGame, the panel: 0 opens
        // HaremSleepActivityPanel with currentData, 1 opens UIHaremGameTouchPanel.
        int index = Random.Range(0, 2);
        List<string> ShaiziAnimationClips = new List<string>() { "ShiQin01", "TiaoDou01"};
        ShaiziAnimation.PlayQueued(ShaiziAnimationClips[index]);
        StartCoroutine(LaterShowCellGame(index));
    }

    private IEnumerator LaterShowCellGame(int index)
    {
        yield return new WaitForSeconds(2.2f);
        if (index == 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("Harem/HaremSleepActivityPanel", new object[] {currentData});
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("Harem/UIHaremGameTouchPanel", new object[] { });
        }
        ShaiziContainer.SetActive(false);
    }

    #endregion


    protected override void _OnClose()
    {
        base._OnClose();
        // Releases the shown model and removes the callbacks from _OnOpen; isHaveReward is cleared
        // so the next opening accepts a gift click.
        DisplayModelManager.Release();

        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Interact, Harem_Interact);
        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Award, Harem_Reward);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, itemDataUpdate);

        isHaveReward = false;
    }
}
