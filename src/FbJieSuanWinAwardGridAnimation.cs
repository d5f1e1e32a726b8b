/*
 * Shows each active AwardCtrl child one after another. Each goes through a start delay, then is
 * activated during the active phase, and after the end delay its important effect plays and the
 * next one begins. Play collects and hides the children, and Update advances a shared timer capped
 * at 0.04 s per frame. The callback runs once after the last child.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanWinAwardGridAnimation : MonoBehaviour
{
    enum EmMyStatus { None, activeStartDelay, active, activeEndDelay }

    public float activeStartDelayTime = 0.1f;
    public float activeTime = 0.2f;
    public float activeEndDelayTime = 0.2f;

    public AwardCtrl[] splashEffectObjectArray;
    public UIParticleEffect appearEffect;    

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    
    float timer;
    int curAwardCtrlIndex;
    /// <summary>
    /// Stays at -1 until Play, so the check at the top of Update keeps the component idle.
    /// </summary>
    int awardCtrlCount = -1;

    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        // This also covers Play finding no children. awardCtrlCount is then 0, and every frame
        // returns here.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            return;
        }

        switch (myStatus)
        {
            case EmMyStatus.None:
                return;
            case EmMyStatus.activeStartDelay:
                timer += deltaTime;
                if (timer > activeStartDelayTime)
                {
                    ChangeStatus(EmMyStatus.active);
                }
                break;
            case EmMyStatus.active:
                timer += deltaTime;
                // SetActive runs on every frame of the active phase, not just once.
                splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                if (timer > activeTime)
                {
                    ChangeStatus(EmMyStatus.activeEndDelay);
                }
                break;
            case EmMyStatus.activeEndDelay:
                timer += deltaTime;
                if (timer > activeEndDelayTime)
                {
                    // The important effect plays at the end of that control's delay, just before
                    // the index moves to the next control.
                    splashEffectObjectArray[curAwardCtrlIndex].PlayImportantEffect();
                    ++curAwardCtrlIndex;
                    if (curAwardCtrlIndex < awardCtrlCount)
                    {
                        ChangeStatus(EmMyStatus.activeStartDelay);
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

    public void Play(AnimationPlayEndDelegate del)
    {
        callBackDel = del;
        // Only children active at call time are found. Controls hidden by a previous Play are
        // skipped.
        splashEffectObjectArray = GetComponentsInChildren<AwardCtrl>();
        awardCtrlCount = splashEffectObjectArray.Length;
        curAwardCtrlIndex = 0;
        for (int i = 0; i < awardCtrlCount; ++i)
            splashEffectObjectArray[i].gameObject.SetActive(false);

        ChangeStatus(EmMyStatus.activeStartDelay);
    }

    /// <summary>
    /// Parents the appear effect under the given control and centres it. With isPlay false or no
    /// control given, it stops the effect instead.
    /// </summary>
    void PlayAppearEffect(bool isPlay, AwardCtrl ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            appearEffect.Play();
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            appearEffect.Stop(false);
        }
    }
}
