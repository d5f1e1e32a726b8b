/*
 * Plays a two-step flip. The first object shrinks horizontally to zero over PerTime, then OnFlip,
 * invoked by name after PerTime, swaps which object is visible and grows the second from zero
 * width over afterTime. Both objects are stored in fields so OnFlip can reach them, and a new call
 * before then replaces the stored pair.
 */
using UnityEngine;

public class UIRecruitFlipAnimation : MonoBehaviour
{
    public const float PerTime = 0.15f;
    public const float afterTime = 0.4f;
    GameObject firstGo;
    GameObject secondGo;

    public void StartAnimation(GameObject firstGo, GameObject secondGo)
    {
        this.firstGo = firstGo;
        this.secondGo = secondGo;
        // Scales are reset at the start, so a repeated run begins with the first object at full
        // width and the second flat.
        firstGo.SetActive(true);
        secondGo.SetActive(false);
        secondGo.transform.localScale = new Vector3(0, 1, 1);
        firstGo.transform.localScale = new Vector3(1, 1, 1); ;
        TweenScale.Begin(firstGo, PerTime, new Vector3(0, 1, 1));
        Invoke("OnFlip", PerTime);
    }

    private void OnFlip()
    {
        firstGo.SetActive(false);
        secondGo.SetActive(true);
        // The hidden first object gets its full scale back, ready for the next run.
        firstGo.transform.localScale = new Vector3(1, 1, 1);
        TweenScale.Begin(secondGo, afterTime, new Vector3(1, 1, 1));
    }
}
