/*
 * Reveals every active OrnamentPickResultCard child one at a time. Each card passes through a
 * start delay, an active phase where it is shown with the appear effect parented to it, and an end
 * delay before the next card starts. Play collects and hides the cards, and Update advances a
 * shared timer capped at 0.04 s per frame. The callback runs after the last card, or on the first
 * frame after Play when there are no cards.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanCardAnimation : MonoBehaviour
{
    enum EmMyStatus { None, activeStartDelay, active, activeEndDelay }

    public float activeStartDelayTime = 0.1f;
    public float activeTime = 0.2f;
    public float activeEndDelayTime = 0.2f;

    public OrnamentPickResultCard[] splashEffectObjectArray;
    public UIParticleEffect appearEffect;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    
    float timer;
    int curAwardCtrlIndex;
    /// <summary>
    /// Stays at -1 until Play, so the index check in Update (0 &gt;= -1) keeps the component idle.
    /// </summary>
    int awardCtrlCount = -1;

    /// <summary>
    /// The 0.04 s cap stops a slow frame from skipping a card's phases.
    /// </summary>
    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        // This branch covers both the finished sequence and a Play that found no cards. Only the
        // zero-card case calls back from here, guarded by status so it happens once.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            if (awardCtrlCount == 0 && myStatus != EmMyStatus.None)
            {
                ChangeStatus(EmMyStatus.None);
                if (callBackDel != null)
                    callBackDel();
            }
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
                // These run on every frame of the active phase, so the card is reactivated and the
                // effect is re-parented each frame.
                splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                PlayAppearEffect(true, splashEffectObjectArray[curAwardCtrlIndex]);                
                if (timer > activeTime)
                {
                    ChangeStatus(EmMyStatus.activeEndDelay);
                }
                break;
            case EmMyStatus.activeEndDelay:
                timer += deltaTime;
                if (timer > activeEndDelayTime)
                {
                    // The effect is stopped before the index advances, so it never lingers on the
                    // previous card.
                    PlayAppearEffect(false);                  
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
        // GetComponentsInChildren without includeInactive finds only active children. Cards hidden
        // by an earlier Play are not collected again.
        splashEffectObjectArray = GetComponentsInChildren<OrnamentPickResultCard>();
        awardCtrlCount = splashEffectObjectArray.Length;
        curAwardCtrlIndex = 0;
        for (int i = 0; i < awardCtrlCount; ++i)
            splashEffectObjectArray[i].gameObject.SetActive(false);

        ChangeStatus(EmMyStatus.activeStartDelay);
    }

    void PlayAppearEffect(bool isPlay, OrnamentPickResultCard ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            appearEffect.Play();
            // The effect is parented under the card and its local position set to zero, which
            // centres it on that card.
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            appearEffect.Stop(false);
        }
    }
}
