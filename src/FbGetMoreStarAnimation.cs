/*
 * Plays a reward sequence in stages: stars appear one by one, the newly earned ones fly to a point
 * on a progress slider, the slider fills, an award box may open, and then a callback runs.
 * PrepairePlayA and PrepairePlayB must both be called before Play. The ShowStar entry uses
 * waveStarSprite and moveStarGroup, the MoveStars entry reads progressSlider and startValue, and
 * the later stages use endValue and newOpenBox. Update runs a state machine driven by one shared
 * timer that ChangeStatus resets to zero, and each stage waits for its own duration field. The
 * timer grows by at most 0.05 s per frame.
 */
using UnityEngine;

public class FbGetMoreStarAnimation : MonoBehaviour {
    /// <summary>
    /// Stages run in this order: ShowStar, MoveStars, ProgressGrow, then OpenBox (only when
    /// newOpenBox is set), then EndDelay, and back to None.
    /// </summary>
    enum EmMyStatus { None, ShowStar, MoveStars, ProgressGrow, OpenBox, EndDelay}

    public float showStarInterval = 0.2f;
    public AnimationCurve animationCurve;
    public float moveStarTime = 1f;
    public float progressGrowTime = 1f;
    public float openBoxTime = 0.5f;
    public float endDelayTime = 0.5f;
    [HideInInspector]
    public UISprite waveStarSprite;
    public GameObject moveStarGroup;
    public GameObject[] moveStars;
    [HideInInspector]
    public UISlider progressSlider;
    [HideInInspector]
    public GameObject enabelEffect;
    [HideInInspector]
    public FbStarAwardBox newOpenBox;

    /// <summary>
    /// These arrays have fixed length 3, and the loops over moveStars index 0 to 2, so moveStars
    /// needs at least three entries.
    /// </summary>
    Vector3[] moveStarDirection = new Vector3[3];
    Vector3[] moveStarStartPos = new Vector3[3];
    /// <summary>
    /// Captured once on the first Play. Each later ShowStar entry restores the stars to this
    /// layout.
    /// </summary>
    Vector3[] initialStarPos = new Vector3[3];

    EmMyStatus myStatus;
    float timer;
    /// <summary>
    /// Stars before and after this play. Only indices preStarCount to curStarCount - 1 move toward
    /// the slider.
    /// </summary>
    int preStarCount, curStarCount;
    int iStar;
    float startValue, endValue;

    bool isInited;
    VoidDelegate playEndCallback;

    void Start()
    {
        
    }

    
    void Update()
    {
        if (myStatus == EmMyStatus.None)
            return;

        // Capping the step keeps a long frame hitch from skipping a whole stage. A 0.2 s frame
        // adds only 0.05.
        timer += Time.deltaTime < 0.05f ? Time.deltaTime : 0.05f;

        switch(myStatus)
        {
            case EmMyStatus.ShowStar:
                if(timer >= showStarInterval)
                {
                    // Reveal starts at iStar = preStar and goes up to curStarCount, then one more
                    // tick passes with nothing revealed. Example with preStar 1, curStar 3 and an
                    // interval of 0.2: star 1 appears at 0.2 s and star 2 at 0.4 s. At 0.6 s iStar
                    // reaches 4 (curStarCount + 1) and the stars start moving.
                    if(iStar < curStarCount)
                        moveStars[iStar].SetActive(true);
                    ++iStar;
                    timer = 0f;
                    if (iStar == curStarCount + 1)
                    {
                        if(waveStarSprite != null)
                            waveStarSprite.spriteName = FbWaveListItemCtrl.starSpriteNames[curStarCount];
                        ChangeStatus(EmMyStatus.MoveStars);
                    }
                }
                break;
            case EmMyStatus.MoveStars:
                for(int i = preStarCount; i < curStarCount; ++i)
                {
                    // Each star is placed at start + direction * curve(t). When the curve
                    // evaluates to 1, the star sits exactly on the target computed when MoveStars
                    // was entered.
                    moveStars[i].transform.position = moveStarStartPos[i] + moveStarDirection[i] * animationCurve.Evaluate(timer / moveStarTime);
                }
                if (timer >= moveStarTime)
                {
                    ChangeStatus(EmMyStatus.ProgressGrow);
                    // The whole group is hidden at once after the move, so the flown stars
                    // disappear together.
                    moveStarGroup.SetActive(false);
                }
                break;
            case EmMyStatus.ProgressGrow:
                // On the final frame the slider is snapped to endValue, so the curve's last sample
                // can't leave it short or past the end.
                if (timer > progressGrowTime)
                {
                    progressSlider.value = endValue;
                    UIParticleEffect curParticleEffect = progressSlider.transform.GetComponentInChildren<UIParticleEffect>();
                    if (curParticleEffect != null)
                    {
                        // The effect x follows the fill edge: foreground local x + value * width.
                        // For example, x -100, width 200 and value 0.25 give -50.
                        float effectPosX = progressSlider.foregroundWidget.transform.localPosition.x + progressSlider.value * progressSlider.foregroundWidget.width;
                        curParticleEffect.transform.localPosition = new Vector3(effectPosX, progressSlider.foregroundWidget.transform.localPosition.y, 0f);
                    }
                    if (newOpenBox != null)
                        ChangeStatus(EmMyStatus.OpenBox);
                    else
                    {
                        ChangeStatus(EmMyStatus.None);
                        if (playEndCallback != null)
                            playEndCallback();
                    }
                    // Returning here skips the interpolation below, so the snapped value isn't
                    // overwritten on this frame.
                    return;
                }
                // The slider is interpolated from startValue to endValue by the same curve that
                // moves the stars.
                progressSlider.value = startValue + (endValue - startValue) * animationCurve.Evaluate(timer / progressGrowTime);
                UIParticleEffect particleEffect = progressSlider.transform.GetComponentInChildren<UIParticleEffect>();
                if (particleEffect != null)
                {
                    float posX = progressSlider.foregroundWidget.transform.localPosition.x + progressSlider.value * progressSlider.foregroundWidget.width;
                    particleEffect.transform.localPosition = new Vector3(posX, progressSlider.foregroundWidget.transform.localPosition.y, 0f);
                }
                break;
            case EmMyStatus.OpenBox:
                // The open effect already started when OpenBox was entered. This waits openBoxTime
                // before the can-get effect plays.
                if(timer > openBoxTime)
                {
                    newOpenBox.PlayCanGetEffect();
                    ChangeStatus(EmMyStatus.EndDelay);
                }
                break;
            case EmMyStatus.EndDelay:
                // EndDelay only exists on the box path. The path without a box calls back directly
                // from ProgressGrow.
                if(timer > endDelayTime)
                {
                    if (playEndCallback != null)
                        playEndCallback();
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    //新星星状态的切换工作
    void ChangeStatus(EmMyStatus newStatus)
    {
        // Asking for the current status returns early without resetting the timer. Calling Play
        // during ShowStar therefore keeps the reveal going and only replaces the callback.
        if (myStatus == newStatus)
            return;
        myStatus = newStatus;
        timer = 0f;

        //先初始化所选设置各种初始值
        switch (newStatus)
        {
            case EmMyStatus.ShowStar:
                // The group is moved onto the wave star sprite, and all three stars are hidden at
                // their stored local positions before any reveal.
                moveStarGroup.gameObject.SetActive(true);
                if(waveStarSprite != null)
                    moveStarGroup.transform.position = waveStarSprite.transform.position;
                for (int i = 0; i < 3; ++i)
                {
                    moveStars[i].SetActive(false);
                    moveStars[i].transform.localPosition = initialStarPos[i];
                }
                break;
            case EmMyStatus.MoveStars:
                Vector3 targetPos = Vector3.zero;
                // The target x in slider local space is width * (startValue - 0.5), so 0 maps to
                // -width/2 and 1 to +width/2. With width 400 and startValue 0.25, x is -100.
                // MultiplyPoint then converts it to world space to match transform.position.
                targetPos.x = progressSlider.backgroundWidget.width * (startValue - 0.5f);
                targetPos = progressSlider.transform.localToWorldMatrix.MultiplyPoint(targetPos);
                for (int i = 0; i < 3; ++i)
                {
                    // All three start points and directions are stored, but Update moves only the
                    // new stars.
                    moveStarStartPos[i] = moveStars[i].transform.position;
                    moveStarDirection[i] = targetPos - moveStarStartPos[i];
                }
                break;
            case EmMyStatus.ProgressGrow:
                break;
            case EmMyStatus.OpenBox:
                // openingBox is set only for the two box calls below and cleared right after them.
                FbStarAwardBox.openingBox = newOpenBox;
                newOpenBox.SetBoxPicAwardState(EmAwardState.CAN_GET);
                newOpenBox.PlayOpenEffect();
                FbStarAwardBox.openingBox = null;
                break;
        }
    }

    //播放战斗星星动画
    public void PrepairePlayA(UISprite waveStarSprite, int preStar, int curStar)
    {
        // PrepairePlayA stores the star counts and the reveal start. It must run before Play,
        // because iStar is not reset anywhere else.
        preStarCount = preStar;
        curStarCount = curStar;

        iStar = preStar;

        this.waveStarSprite = waveStarSprite;
    }

    public void PrepairePlayB(UISlider slider, float sliderStarValue, float sliderEndValue, FbStarAwardBox newOpenBox)
    {
        // PrepairePlayB stores the slider, the fill range and the optional box. A null box ends
        // the sequence after ProgressGrow.
        progressSlider = slider;
        startValue = sliderStarValue;
        endValue = sliderEndValue;
        this.newOpenBox = newOpenBox;
    }

    public void Play(VoidDelegate playEndCb)
    {
        // Initial positions must be captured before the first ShowStar entry, because that entry
        // writes them back to the stars.
        if (isInited == false)
        {
            for (int i = 0; i < 3; ++i)
                initialStarPos[i] = moveStars[i].transform.localPosition;
            isInited = true;
        }
        ChangeStatus(EmMyStatus.ShowStar);
        // The callback is stored after ChangeStatus. ChangeStatus never calls it, so storing it
        // afterwards is harmless.
        playEndCallback = playEndCb;
    }

}
