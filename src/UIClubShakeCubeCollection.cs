/*
 * Animates a row of dice result slots. ShowShakeAwardResult keeps the slots used by earlier
 * results at full size. It fills the remaining slots from the last index down, with empty frames
 * for the new awards and random point frames for the rest, shrinks them to zero and starts forward
 * play. ChangeAwardResult sets up reverse play over the unused slots. Update then plays one slot's
 * tweens every 0.3 seconds, stepping from playEndNum down to playBeginNum; the tween lists built
 * in Start line up index by index with shakeCubeResultLst.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIClubShakeCubeCollection : MonoBehaviour
{
    /// <summary>
    /// Index 1 repeats index 0, so entries 2 to 5 sit at their own numeric index.
    /// </summary>
    public static string[] szPointImg = { "BG_kuang_1",
                                          "BG_kuang_1",//这项是为了让下面和数值对上
                                          "BG_kuang_2",
                                          "BG_kuang_3",
                                          "BG_kuang_4",
                                          "BG_kuang_5"};
    public const float TWEEN_bETWEEN_TIME = 0.3f;
    public List<UIImageCtrl>  shakeCubeResultLst;
    [HideInInspector]
    public  List<TweenPosition> tweenPositionLst;
    [HideInInspector]
    public List<TweenScale> tweenScaleLst;
    public bool isplay = false;
    public bool isReversePlay = false;
    public int playBeginNum = 0;
    public int playEndNum = 0;
    private float timer = 0;
    [HideInInspector]
    public int preShakeDiceCount = 0;

    void Start() 
    {
        isplay = false;
        tweenPositionLst = new List<TweenPosition>();
        tweenScaleLst = new List<TweenScale>();
        foreach(UIImageCtrl image in shakeCubeResultLst)
        {
            tweenPositionLst.Add(image.gameObject.GetComponent<TweenPosition>());
            tweenScaleLst.Add(image.gameObject.GetComponent<TweenScale>());
        }
        preShakeDiceCount = 0;
    }
   
    public void ShowShakeAwardResult(int rewardAwardCount)
    {
        this.gameObject.SetActive(true);
        // Example: 10 slots, 3 earlier awards and 5 now give 2 new ones and playEndNum 6. Slots 7
        // to 9 stay at full size, slots 6 and 5 get the empty frame, slots 4 to 0 get random
        // frames, and preShakeDiceCount becomes 5.
        int currentAwardCount = rewardAwardCount - preShakeDiceCount;
        playBeginNum = 0;
        playEndNum = shakeCubeResultLst.Count - preShakeDiceCount -1; 
        //以前有骰子的不用控制
        preShakeDiceCount = rewardAwardCount;
        for (int i = playEndNum + 1; i < shakeCubeResultLst.Count; ++i)
        {
            shakeCubeResultLst[i].gameObject.SetActive(true);
            shakeCubeResultLst[i].transform.localScale = Vector3.one;
        }
        System.Random rand = new System.Random();
        for (int i = playEndNum; i > playBeginNum - 1; --i)
        {
            if (currentAwardCount > 0)
            {
                shakeCubeResultLst[i].uiSprite.spriteName = "kuang_empty";
            }
            else
            {
                // Next(0, 5) returns 0 to 4.
                int randIndex = rand.Next(0, 5);
                shakeCubeResultLst[i].uiSprite.spriteName = szPointImg[randIndex];
            }
            currentAwardCount--;
            shakeCubeResultLst[i].transform.localScale = Vector3.zero;
        }
        isplay = true;
    }
    public void ChangeAwardResult(int rewardAwardCount)
    {
        this.gameObject.SetActive(true);      
        playBeginNum = 0;
        // Uses preShakeDiceCount as stored by the last ShowShakeAwardResult; the loop restores the
        // slots below playEndNum to full size.
        playEndNum = shakeCubeResultLst.Count  - preShakeDiceCount - 1; 
        for (int i = 0; i <  playEndNum; ++i)
        {
           shakeCubeResultLst[i].transform.localScale = Vector3.one;
        }
        isReversePlay = true;
    }
   
    void Update()
    {
        if (isplay || isReversePlay)
        {
            timer += Time.deltaTime;
            if (timer >= TWEEN_bETWEEN_TIME)
            {
                timer = 0;
                // With playEndNum 6, seven slots play on successive ticks and both flags clear on
                // the following tick, about 2.4 seconds after the start.
                if (playBeginNum > playEndNum)
                {
                    isplay = false;
                    isReversePlay = false;
                    return;
                }
                if (isplay)
                {
                    // The slot is activated before its tweens play.
                    tweenPositionLst[playEndNum].gameObject.SetActive(true);
                    tweenPositionLst[playEndNum].PlayForward();
                    tweenScaleLst[playEndNum].PlayForward();
                }
                else if (isReversePlay)
                {
                    tweenPositionLst[playEndNum].gameObject.SetActive(true);
                    tweenPositionLst[playEndNum].PlayReverse();
                    tweenScaleLst[playEndNum].PlayReverse();
                }
                playEndNum--;
            }
        }
    }
}
