/*
 * Displays one star reward chest: its required star count, a closed or opened picture, and ready
 * or opening particle effects. SetStarNumAndLevelID derives the award state from stars earned and
 * whether the reward was claimed, and PlayCanGetEffect and PlayOpenEffect read that state.
 * Clicking records the box in the shared openingBox field and opens the star award panel with the
 * box's data, so only that box plays its open effect later.
 */
using UnityEngine;

public class FbStarAwardBox : MonoBehaviour
{
    public UIWidget starImg;
    public UILabel lblStarNumber;
    public GameObject objNotOpen;
    public GameObject objAlreadyOpen;
    public UIParticleEffect effectReady;
    public UIParticleEffect effectOpen;
    
    public bool isNormalWave;

    public EmAwardLevel awardLevel;
    EmAwardState awardState;
    /// <summary>
    /// Static and shared by all boxes; holds the box clicked last.
    /// </summary>
    public static FbStarAwardBox openingBox = null;

    int starNum;
    int levelOrChapterID;
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Binds both effects to the star image's layer, then resets.
    /// </summary>
    void Init()
    {
        if(effectReady != null)
        {
            effectReady.SetLayerWidget(starImg);
        }
        if (effectOpen != null)
        {
            effectOpen.SetLayerWidget(starImg);
        }
        Reset();
    }

    public void Reset()
    {
        // Stays NONE until SetStarNumAndLevelID assigns a real state, so neither effect method
        // plays before then.
        awardState = EmAwardState.NONE;
        if (effectReady != null)
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null)
        {
            effectOpen.Stop(false);
            effectOpen.gameObject.SetActive(false);
        }
    }

    public void SetStarNumAndLevelID(int _starNum, int _levelOrChapterID, EmAwardLevel awardLev, int curTotalStarNum, bool haveGot)
    {
        // A required star count of 0 hides the box.
        gameObject.SetActive(_starNum != 0);
        awardLevel = awardLev;
        starNum = _starNum; levelOrChapterID = _levelOrChapterID;
        lblStarNumber.text = starNum.ToString();
        // A claimed reward takes precedence over the star count. Otherwise, 18 stars earned
        // against 15 needed gives CAN_GET, and 12 gives CAN_NOT_GET.
        if (haveGot)
        {
            SetBoxPicAwardState(EmAwardState.ALREADY_GET);
        }
        else
        if (curTotalStarNum >= _starNum)
        {
            SetBoxPicAwardState(EmAwardState.CAN_GET);
        }
        else
        {
            SetBoxPicAwardState(EmAwardState.CAN_NOT_GET);
        }
    }

    public void SetBoxPicAwardState(EmAwardState value)
    {
        // Normal waves show the opened picture as soon as the reward is claimable, while other
        // wave kinds keep it closed until claimed. NONE matches no case and leaves both pictures
        // as they were.
        if (isNormalWave)
        {
            switch (value)
            {
                case EmAwardState.CAN_NOT_GET:
                    objNotOpen.SetActive(true);
                    objAlreadyOpen.SetActive(false);
                    break;
                case EmAwardState.CAN_GET:
                case EmAwardState.ALREADY_GET:
                    objNotOpen.SetActive(false);
                    objAlreadyOpen.SetActive(true);
                    break;
            }
        }
        else
        {
            switch (value)
            {
                case EmAwardState.CAN_NOT_GET:
                case EmAwardState.CAN_GET:
                    objNotOpen.SetActive(true);
                    objAlreadyOpen.SetActive(false);
                    break;
                case EmAwardState.ALREADY_GET:
                    objNotOpen.SetActive(false);
                    objAlreadyOpen.SetActive(true);
                    break;
            }
        }

        awardState = value;
    }

    public void PlayCanGetEffect()
    {
        if (effectReady != null)
        {
            if (awardState == EmAwardState.CAN_GET)
            {
                effectReady.gameObject.SetActive(true);
                effectReady.Play();
            }
            else
            {
                effectReady.gameObject.SetActive(false);
                effectReady.Stop(false);
            }
        }
    }

    public void PlayOpenEffect()
    {
        // Plays only on the box clicked last and only while its reward is claimable, swapping the
        // ready effect for the open effect.
        if (openingBox != this)
            return;

        if (awardState != EmAwardState.CAN_GET)
            return;

        if (effectReady != null)
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null)
        {
            effectOpen.gameObject.SetActive(true);
            effectOpen.Play();
        }
    }

    public void OnBtnOpenClicked()
    {
        openingBox = this;
        // The argument order matches FbStarAwardUIpanel._OnOpen. The award level is sent twice,
        // the second copy as an int that the panel reads as the box number, and isNormalWave comes
        // last.
        UIPanelManagerLocal.instance.OpenPanel("City/FbStarAwardUIpanel", starNum, levelOrChapterID, awardLevel, awardState, (int)awardLevel, isNormalWave);
    }
}
