/*
 * Pops its own object from startScale to endScale over scaleTime, waits scaleEndDelayTime, then
 * calls back. Play(false) instead hides the object and calls back at once. The timer step is
 * capped at 0.04 s per frame.
 */
using UnityEngine;
using FengBao;

public class FbJieSuanWinBtnAnimation : MonoBehaviour
{
    enum EmMyStatus { None, Scale, ScaleEndDelay}

    public float scaleTime = 0.2f;
    public float scaleEndDelayTime = 0.2f;
    public float startScale = 0.1f;
    public float endScale = 1f;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    
    float timer;

    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.None:
                return;
            case EmMyStatus.Scale:
                timer += deltaTime;
                float dt = 1.0f;
                if (timer < scaleTime)
                {
                    dt = timer / scaleTime;
                }
                // Linear interpolation between the two scales. With startScale 0.1, endScale 1,
                // scaleTime 0.2 and a timer of 0.1, the scale is 0.55.
                float curScale = startScale + (endScale - startScale) * dt;
                transform.localScale = new Vector3(curScale, curScale, curScale);
                // dt is already clamped to 1, so the frame that ends this phase leaves the scale
                // at endScale.
                if (timer > scaleTime)
                {
                    ChangeStatus(EmMyStatus.ScaleEndDelay);
                }
                break;
            case EmMyStatus.ScaleEndDelay:
                timer += deltaTime;
                if (timer > scaleEndDelayTime)
                {
                    if (callBackDel != null)
                        callBackDel();
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }

    public void Play(bool isshow, AnimationPlayEndDelegate del = null)
    {
        callBackDel = del;
        // The hide path calls back synchronously inside Play, before it returns.
        if (!isshow)
        {
            gameObject.SetActive(false);
            ChangeStatus(EmMyStatus.None);
            if (callBackDel != null)
                callBackDel();
            return;
        }
        gameObject.SetActive(true);
        // The scale stays at zero until the first Update sets it from startScale.
        transform.localScale = Vector3.zero;
        ChangeStatus(EmMyStatus.Scale);
    }

    void OnClick()
    {
    }
	
}
