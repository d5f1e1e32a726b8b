/*
 * Name tag that follows an actor on screen at a vertical offset of 350 through SetFollow. A static
 * counter shared by all tags hands out draw depths from 20, two per SetDepth, so refreshed tags
 * draw above older ones. Callers check ReachMaxDepth at 80 and reset the counter. Clear releases
 * the tag, and a null actorFollow marks it as free for reuse.
 */
using UnityEngine;

public class UIHeroTitle : UIFollowMainCam
{
    private const float TITLE_NAME_OFFSET_X = 20;
    private const float TITLE_OFFSET_Y = 350;

    private const int DEPTH_MIN = 20;
    private const int DEPTH_MAX = 80;

    public UISprite spriteFrame;
    public UISprite spriteStar;
    public UILabel labelStarNum;
    public UILabel labelName;

    public ActorAIBase actorFollow;

    public static bool ReachMaxDepth()
    {
        return depthNow >= DEPTH_MAX;
    }

    static int depthNow = DEPTH_MIN;
    public static void ResetDepth()
    {
        depthNow = DEPTH_MIN;
    }

    public void SetDepth()
    {
        // For example, a counter of 20 gives the frame depth 20 and the name depth 21, and leaves
        // the counter at 22.
        spriteFrame.depth = depthNow++;
        labelName.depth = depthNow++;
    }

    public void SetActor(ActorAIBase actor, int stars, int grade)
    {
        if (actor == null)
            return;

        this.actorFollow = actor;

        SetDepth();

        labelName.text = actor.actorInfo.name;
        labelName.color = MUtils.GetQualityColor(grade);
        SetFollow(this.actorFollow.transform, 0, TITLE_OFFSET_Y);

        this.gameObject.SetActive(true);
    }

    public void Clear()
    {
        this.actorFollow = null;
        SetFollow(null, 0, 0);
        this.gameObject.SetActive(false);
    }
}
