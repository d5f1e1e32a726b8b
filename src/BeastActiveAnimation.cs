/*
 * Plays a timed unlock animation as a state machine that advances once per frame. Play resets the
 * state and enables the component. Update adds a capped frame time to the shared timer and
 * compares it with the duration of the current stage. ChangeStatus switches the stage and zeroes
 * the timer. The stages run from Prepaire through End and then back to None, where the finish
 * callback runs and the component disables itself. The editor arrays are indexed by the
 * visible-soul counter, so ShowSouls expects five souls and five soul effects.
 */
using UnityEngine;

public class BeastActiveAnimation : MonoBehaviour
{
    /// <summary>
    /// 动画播放所处的状态
    /// </summary>
    public enum EmMyStatus
    {
        //未播放
        None,
        //准备阶段，预留0.5秒
        Prepaire,
        //隐藏 5个神魔将灵和连线
        HideSouls,
        //隐藏当前显示的神魔贴图
        HideCurTexture,
        //显示神魔将灵
        ShowSouls,
        //显示神魔将灵连线
        ShowSoulLine,
        //显示激活后的神魔特效
        ShowBeastActiveEffect,
        //显示新神魔贴图
        ShowNewTexture,
        //播放结束
        End,
    }

    //5个神魔将灵，需要在编辑器中设置
    public GameObject[] soulArray;
    //4条神魔连线，需要在编辑器中设置
    public GameObject[] lineArray;
    //当前神魔贴图
    public UITexture curTexutre;
    //新解锁神魔贴图
    public UITexture newTexutre;
    //5个神魔将灵的粒子特效
    public UIParticleEffect[] soulShowEffect;
    //神魔激活后的粒子特效
    public UIParticleEffect beastShowEffect;
    //动画开始预留时间
    public float prepaireTime;
    //隐藏将灵和连线的时间
    public float hideSoulTime;
    //神魔图隐藏时间
    public float curTextureHideTime;
    //每个神魔将灵依次显示的频率
    public float eachSoulShowTime;
    //将灵特效提前播放时间
    public float soulEffectAdvanceTime;
    //神魔连线显示时间
    public float soulLineShowTime;
    //神魔激活特效显示时间
    public float beastEffectShowTime;
    //新神魔显示时间
    public float newTextureShowTime;
    //动画预留结束时长
    public float endTime;

    /// <summary>
    /// Seconds spent in the current stage. ChangeStatus zeroes it, and ShowSouls also zeroes it
    /// after each soul appears.
    /// </summary>
    private float timer;
    /// <summary>
    /// 动画播放结束后的回调函数
    /// </summary>
    private VoidDelegate onAnimatinPlayFinished;

    /// <summary>
    /// Current stage. None means idle, and isPlaying reports that as not playing.
    /// </summary>
    private EmMyStatus myStatus;
    /// <summary>
    /// 可视化的将灵数
    /// </summary>
    private int visiableSoulCount;
    /// <summary>
    /// One flag per soul, so each soul effect starts once even though its start window spans
    /// several frames. Play clears them.
    /// </summary>
    private bool[] isSoulShowEffectPlayed = new bool[5];

    public bool isPlaying { get { return myStatus != EmMyStatus.None; } }


    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        //设置计时极限，因为动画在两个特殊界面上使用
        float maxTime = 0.04f;
        // Caps each frame's contribution at 0.04 seconds, so a long frame slows the animation
        // instead of skipping stages. For example, a 0.1 second frame advances the timer by only
        // 0.04.
        if (Time.deltaTime < 0.04f)
        {
            maxTime = Time.deltaTime;
        }
        timer = timer + maxTime;

        float curTextureAlpha = 0f;
        switch (myStatus)
        {
            case EmMyStatus.Prepaire:
                if (timer >= prepaireTime)
                {
                    ChangeStatus(EmMyStatus.HideSouls);
                }
                break;
            case EmMyStatus.HideSouls: // 隐藏将灵
                if (timer >= hideSoulTime)
                {
                    ChangeStatus(EmMyStatus.HideCurTexture);
                }
                break;
            case EmMyStatus.HideCurTexture: // 隐藏神魔图
                curTextureAlpha = 0f;
                if (timer < curTextureHideTime)
                {
                    // Fades the current texture linearly. With curTextureHideTime 0.5 and timer
                    // 0.2, alpha is 1 - 0.4 = 0.6.
                    curTextureAlpha = 1f - (timer / curTextureHideTime);
                }
                else
                {
                    // Once the time is up, alpha keeps the 0 set above, so the texture ends fully
                    // hidden.
                    ChangeStatus(EmMyStatus.ShowSouls);
                }
                curTexutre.alpha = curTextureAlpha;
                break;
            case EmMyStatus.ShowSouls: // 显示将灵
                // A soul's effect starts soulEffectAdvanceTime before the soul appears. With
                // eachSoulShowTime 0.3 and an advance of 0.1, the effect plays at 0.2 s and the
                // soul shows at 0.3 s.
                if (timer >= eachSoulShowTime - soulEffectAdvanceTime)
                {
                    if(!isSoulShowEffectPlayed[visiableSoulCount])
                    {
                        isSoulShowEffectPlayed[visiableSoulCount] = true;
                        soulShowEffect[visiableSoulCount].Play();
                    }
                }
                if (timer >= eachSoulShowTime)
                {
                    // Shows the next soul, advances the counter and restarts the timer, so
                    // consecutive souls are spaced eachSoulShowTime apart.
                    soulArray[visiableSoulCount++].SetActive(true);
                    timer = 0f;
                }

                // The counter is set back to 0 only on entering HideSouls.
                if (visiableSoulCount == 5)
                {
                    ChangeStatus(EmMyStatus.ShowSoulLine);
                }
                break;
            case EmMyStatus.ShowSoulLine: // 显示将灵连线
                if (timer >= soulLineShowTime)
                {
                    // All lines appear in the same frame once soulLineShowTime has passed.
                    for (int i = 0; i < lineArray.Length; i++)
                    {
                        lineArray[i].SetActive(true);
                    }
                    ChangeStatus(EmMyStatus.ShowBeastActiveEffect);
                }
                break;
            case EmMyStatus.ShowBeastActiveEffect: // 显示神魔激活效果
                if (timer >= beastEffectShowTime)
                {
                    beastShowEffect.Play();
                    ChangeStatus(EmMyStatus.ShowNewTexture);
                }
                break;
            case EmMyStatus.ShowNewTexture: // 显示神魔贴图
                if (timer >= newTextureShowTime)
                {
                    // The new texture appears at full alpha at once. Play set it to 0 at the
                    // start.
                    newTexutre.alpha = 1f;
                    ChangeStatus(EmMyStatus.End);
                }
                break;
            case EmMyStatus.End:
                if(timer >= endTime)
                {
                    // Status becomes None before the callback, so isPlaying already reads false
                    // inside it.
                    ChangeStatus(EmMyStatus.None);
                    if(onAnimatinPlayFinished != null)
                    {
                        onAnimatinPlayFinished();
                    }
                    // Stops Update until the next Play enables the component again.
                    enabled = false;
                }
                break;
        }
    }

    //依功能和时间改变动画播放状态
    private void ChangeStatus(EmMyStatus newStatus)
    {
        // Entering HideSouls deactivates every soul and the line with the same index, and resets
        // the visible count ready for ShowSouls.
        if (newStatus == EmMyStatus.HideSouls)
        {
            for (int i = 0; i < soulArray.Length; i++)
            {
                soulArray[i].SetActive(false);
                // lineArray may be shorter than soulArray, so indexes past its length are skipped.
                if(i < lineArray.Length)
                {
                    lineArray[i].SetActive(false);
                }
            }

            visiableSoulCount = 0;
        }
        myStatus = newStatus;
        // Every stage change restarts the timer, so each duration field is measured from the start
        // of its own stage.
        timer = 0f;
    }

    //playAnimation
    public void Play(VoidDelegate playEndCallback)
    {
        timer = 0f;
        // Starting at Prepaire rather than None makes isPlaying true at once.
        myStatus = EmMyStatus.Prepaire;
        enabled = true;
        // Hidden here so the new texture only appears in ShowNewTexture.
        newTexutre.alpha = 0f;
        onAnimatinPlayFinished = playEndCallback;
		for (int i = 0; i < isSoulShowEffectPlayed.Length; i++)
		{
			isSoulShowEffectPlayed[i] = false;
		}
    }

    //playActiveAnimation
    public void Play(VoidDelegate playEndCallback, UITexture curTex, UITexture newTex)
    {
        // Replaces the textures to animate, then starts. The other overload keeps whatever
        // textures are already assigned.
        curTexutre = curTex;
        newTexutre = newTex;
        Play(playEndCallback);
    }
}
