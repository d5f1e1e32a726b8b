/*
 * Slides a row of items in from startposition one at a time, each to a position further right,
 * with a short delay between items. In award mode, each item also hands its label's parsed value
 * to its NumberEffect and waits playNumberTime. Play resets every item and, in award mode, reads
 * the label values. Update steps through items with a shared timer capped at 0.04 s per frame and
 * calls back after the last one.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanWinAwardArrayAnimation : MonoBehaviour
{
    enum EmMyStatus { None, position, beginPlayNumber, PlayNumber, positionEndDelay}

    public float positionTime = 0.2f;
    public float playNumberTime = 0.5f;
    public float positionEndDelayTime = 0.1f;
    /// <summary>
    /// These are x offsets, not times. duration is the base travel distance, itemDisTance the
    /// spacing between items, and modifyDis the shift added for each item below three.
    /// </summary>
    public float startposition = -550f;
    public float duration = 350f;
    public float itemDisTance = 175f;
    public float modifyDis = 120f;
    public GameObject[] moveObjArray;
    public NumberEffect[] numberEffect;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    bool isAwardCtrl;
    float timer;
    float distanceModify;
    int curAwardIndex;
    /// <summary>
    /// Stays at -1 until Play.
    /// </summary>
    int awardCount = -1;

    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.None:
                return;
            case EmMyStatus.position:
                timer += deltaTime;
                float dt = 1.0f;
                if (timer < positionTime)
                {
                    dt = timer / positionTime;
                }
                // The final x is startposition + duration + distanceModify + itemDisTance * index.
                // With defaults and 3 items, the positions are -200, -25 and 150. With 2 items,
                // distanceModify is 120, giving -80 and 95.
                float distance = startposition + (duration + distanceModify + itemDisTance * curAwardIndex) * dt;               
                // The y is fixed at -5, matching the reset position in Play.
                moveObjArray[curAwardIndex].transform.localPosition = new Vector3(distance, -5, 0);    
                moveObjArray[curAwardIndex].gameObject.SetActive(true);
                if (timer > positionTime)
                {
                    if (isAwardCtrl)
                    {                                   
                        ChangeStatus(EmMyStatus.beginPlayNumber);
                    }
                    else
                    {
                        ChangeStatus(EmMyStatus.positionEndDelay);
                    }
                }
                break;
            // beginPlayNumber lasts one frame. It copies myValue into numValue and moves straight
            // on to the timed wait.
            case EmMyStatus.beginPlayNumber:
                //播放数字组件
                numberEffect[curAwardIndex].numValue = numberEffect[curAwardIndex].myValue;
                ChangeStatus(EmMyStatus.PlayNumber);
                break;
            case EmMyStatus.PlayNumber:
                timer += deltaTime;
                if (timer > playNumberTime)
                {
                    ChangeStatus(EmMyStatus.positionEndDelay);
                }
                break;
            case EmMyStatus.positionEndDelay:
                timer += deltaTime;
                if (timer > positionEndDelayTime)
                {
                    // The index advances only after the end delay, so items never overlap in
                    // motion.
                    ++curAwardIndex;
                    if (curAwardIndex < awardCount)
                    {                     
                        ChangeStatus(EmMyStatus.position);
                    }
                    else
                    {
                        if (callBackDel != null)
                            callBackDel();
                        ChangeStatus(EmMyStatus.None);
                    }
                }
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }

    public void Play(AnimationPlayEndDelegate del, int num, bool isAward = false)
    {
        callBackDel = del;
        awardCount = num;
        isAwardCtrl = isAward;
        curAwardIndex = 0;
        // The row shifts by modifyDis for each item below three. Four items give -modifyDis.
        distanceModify = (3 - awardCount) * modifyDis;
        // Every entry in moveObjArray is reset, whatever num is. In award mode, numberEffect must
        // be at least as long as moveObjArray.
        for (int i = 0; i < moveObjArray.Length; i++)
        {
            moveObjArray[i].transform.localPosition = new Vector3(startposition, -5, 0);  
            moveObjArray[i].gameObject.SetActive(false);  
            if(isAward)
            {
                numberEffect[i].numValue = -1;
                // float.Parse throws FormatException when the label text is not a number.
                numberEffect[i].myValue = float.Parse(numberEffect[i].GetComponent<UILabel>().text);
            }
        }

        ChangeStatus(EmMyStatus.position);
    }
}
