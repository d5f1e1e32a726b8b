/*
 * Animates up to three rating stars in parallel, each with its own status and timer. A star waits
 * its own delay, then its yellow version shrinks from startScale to endScale. Its splash effect
 * then plays, and the third star also plays threeStarsEffect. Play resets yellow stars off and
 * gray stars on. When finishedStars reaches starCount, the callback runs and the component
 * disables itself.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanStarAnimation : MonoBehaviour {
    enum EmMyStatus { None, ScaleSartDelay, Scale, ScaleEndDelay }

    /// <summary>
    /// Indexed by star, so it needs at least starCount entries. Each star can start at a different
    /// time.
    /// </summary>
    public float[] scaleStartDelayTimeArray;
    public float scaleTime = 0.2f;
    public float startScale = 10f;
    public float endScale = 1f;
    public GameObject[] yellowStarArray;
    public GameObject[] grayStarArray;
    public ParticleSystem[] splashEffectArray;
    public ParticleSystem threeStarsEffect;

    AnimationPlayEndDelegate callBackDel;
    int finishedStars;

    /// <summary>
    /// Per-star slots for three stars, indexed 0 to 2.
    /// </summary>
    float[] timerArray = new float[3];
    EmMyStatus[] statusArray = new EmMyStatus[3];

    /// <summary>
    /// Stays at -1 until Play, so Update returns early.
    /// </summary>
    int starCount = -1;

    /// <summary>
    /// Setting testBtn in the inspector plays testStars stars once.
    /// </summary>
    public bool testBtn = false;
    public int testStars;

    void OnEnable()
    {
        // Splash and three-star effects are hidden on each enable, so a replay doesn't show them
        // before the stars land.
        for (int i = 0; i < splashEffectArray.Length; i++)
            splashEffectArray[i].gameObject.SetActive(false);
        threeStarsEffect.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update () 
    {
        if (testBtn)
        {
            Play(testStars, null);
            testBtn = false;
        }
        if (starCount <= 0)
            return;

        for (int i = 0; i < starCount; ++i)
            UpdateStarAnima(i);

        // Disabling the component stops Update, so the callback fires once. Play sets enabled back
        // to true.
        if (finishedStars >= starCount)
        {
            if (callBackDel != null)
                callBackDel();
            enabled = false;
        }
	}

    
    void UpdateStarAnima(int i)
    {            
        EmMyStatus oldStatus = statusArray[i];
        float timer = timerArray[i];
        // The step is capped at 0.04 s, the same as the other result animations.
        float thisTimer = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        float scaleStartDelayTime = scaleStartDelayTimeArray[i] ;
        switch (oldStatus)
        {
            case EmMyStatus.None:
                return;
            case EmMyStatus.ScaleSartDelay:
                timer += thisTimer;
                if (timer > scaleStartDelayTime)
                {
                    yellowStarArray[i].SetActive(true);
                    yellowStarArray[i].transform.localScale = new Vector3(startScale, startScale, startScale);
                    ChangeStatus(i, EmMyStatus.Scale);
                }
                break;
            case EmMyStatus.Scale:
                timer += thisTimer;
                // dt is clamped to 1 so the final frame lands on endScale. With startScale 10,
                // endScale 1, scaleTime 0.2 and a timer of 0.1, dt is 0.5 and the scale is 5.5.
                float dt = 1.0f;
                if (timer < scaleTime)
                {
                    dt = timer / scaleTime;
                }
                float curScale = startScale + (endScale - startScale) * dt;
                yellowStarArray[i].transform.localScale = new Vector3(curScale, curScale, curScale);
                if (timer > scaleTime)
                {
                    splashEffectArray[i].gameObject.SetActive(true);
                    splashEffectArray[i].Play();
                    // Index 2 is the third star, so the three-star effect plays only when a third
                    // star is animated.
                    if (i >= 2)
                    {
                        threeStarsEffect.gameObject.SetActive(true);
                        threeStarsEffect.Play();
                    }
                    ChangeStatus(i, EmMyStatus.ScaleEndDelay);
                }
                break;
            case EmMyStatus.ScaleEndDelay:
                // ScaleEndDelay does not wait. One frame after scaling ends, the star is counted
                // as finished.
                ChangeStatus(i, EmMyStatus.None);
                ++finishedStars;
                break;
        }

        // The local timer is written back only when the status didn't change. ChangeStatus has
        // already reset it to 0, and writing back would overwrite that.
        if(oldStatus == statusArray[i])
        {
            statusArray[i] = oldStatus;
            timerArray[i] = timer;
        }
    }

    void ChangeStatus(int i, EmMyStatus newStatus)
    {
        statusArray[i] = newStatus;
        timerArray[i] = 0;
    }

    public void Play(int stars, AnimationPlayEndDelegate del)
    {
        enabled = true;
        callBackDel = del;
        //初始化黄星和灰星是否开关
        for (int i = 0; i < yellowStarArray.Length; i++)
        {
            // grayStarArray is indexed with yellowStarArray's length, so it must be at least as
            // long.
            yellowStarArray[i].SetActive(false);
            grayStarArray[i].SetActive(true);               
        }
        starCount = stars;
        // A zero star count is logged and treated as 3, so all three stars still animate.
        if(starCount == 0)
        {
            Debug.LogWarning("发送星级为0");
            starCount = 3;
        }
        finishedStars = 0;
        for (int i = 0; i < starCount; ++i)
            ChangeStatus(i, EmMyStatus.ScaleSartDelay);
    }
}
