/*
 * Waits playTime seconds after Play and then calls the callback once.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanWinTitleAnimation : MonoBehaviour
{
    enum EmMyStatus { None, Playing }

    public float playTime = 1f;
    public Animator myAnimator;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    float timer;

    void Update()
    {
        if (myStatus == EmMyStatus.None)
            return;

        // The timer uses uncapped deltaTime, unlike the other result animations, so a long frame
        // counts in full.
        timer += Time.deltaTime;
        if (timer >= playTime)
        {
            if (callBackDel != null)
                callBackDel();
            ChangeStatus(EmMyStatus.None);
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
        ChangeStatus(EmMyStatus.Playing);
    }
}
