/*
 * One entry of a display animation sequence: the clip named by an AniType value, its hold time,
 * and a play-once flag.
 */
using FengBao;

public struct ModelAnimation
{
    public string animtion;
    //动画的时间，0为按照动画自身的时间
    public int time;
    //标记动画是否只播放一次
    public bool isOnce;
    public ModelAnimation( AniType emName, int time, bool isOnce = false)
    {
        this.animtion = emName.ToString();
        this.time = time;
        this.isOnce = isOnce;
    }
}
