/*
 * Animates a battle tip that rises, swells, settles back and fades over 0.7 s, then tells the tip
 * to end. Every timing and size is a public instance field, so any of them can be changed per
 * instance. The scale follows a timed enlarge segment, then a shrink segment.
 */
using UnityEngine;

public class BattleTipBreatheBehavior : BattleTipBehaviorBase
{
    /// <summary>
    /// Because the enlarge check uses a strict greater-than, a start time of 0 means the first
    /// Update already enlarges.
    /// </summary>
    public float enlargeStartTime = 0;
    public float lifeTime = 0.7f;
    public float fadeoutStartTime = 0.4f;
    public float speed1 = 150;
    public float speed2 = 240.0f;
    public float speedChangeTime = 0.5f;
    public float enlargeStartSize = 0.8f;
    public float enlargeEndSize = 1.4f;
    public float enlargeEndTime = 0.1f;
    public float shrinkStartTime = 0.3f;
    public float shrinkEndTime = 0.4f;

    public BattleTipBreatheBehavior(int t)
        : base(t)
    { }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0.0f;
        tipTransfrom.localScale = Vector3.one * enlargeStartSize;
        tipCtrl.SetAlpha(1);
    }

    public override void Update(float deltaTime)
    {
        tipTimer += deltaTime;
        if (tipTimer < lifeTime)
        {
            // 移动
            float speed = speed1;
            if (tipTimer > speedChangeTime)
                speed = speed2;

            Vector3 p = tipTransfrom.localPosition;
            p.y += speed * deltaTime;
            tipTransfrom.localPosition = p;

            // 放大
            if (tipTimer > enlargeStartTime && tipTimer <= enlargeEndTime)
            {
                // The scale is interpolated from 0.8 to 1.4 over 0 to 0.1 s, so at 0.05 s it is
                // 1.1. Between 0.1 and 0.3 s no branch runs and the last scale set here is kept.
                float timePercent = (tipTimer - enlargeStartTime) / (enlargeEndTime - enlargeStartTime);
                float tempScale = enlargeStartSize + (enlargeEndSize - enlargeStartSize) * timePercent;
                tipTransfrom.localScale = new Vector3(tempScale, tempScale, tempScale);
            }
            else if (tipTimer > shrinkStartTime && tipTimer <= shrinkEndTime)
            {
                float timePercent = (tipTimer - shrinkStartTime) / (shrinkEndTime - shrinkStartTime);
                // The scale falls from enlargeEndSize toward 1 between 0.3 and 0.4 s, so at 0.35 s
                // it is 1.2. It starts from enlargeEndSize, whatever scale the last enlarge frame
                // actually set.
                float tempScale = enlargeEndSize - (enlargeEndSize - 1) * timePercent;
                tipTransfrom.localScale = new Vector3(tempScale, tempScale, tempScale);
            }

            // 淡出
            if (tipTimer >= fadeoutStartTime)
            {
                // The fade spans fadeoutStartTime to lifeTime: at 0.55 s the alpha is 1 − 0.15 /
                // 0.3 = 0.5.
                float alpha = 1.0f - (tipTimer - fadeoutStartTime) / (lifeTime - fadeoutStartTime);
                tipCtrl.SetAlpha(alpha);
            }
        }
        else
        {
            // 显示结束
            tipCtrl.FlowEnd();
        }

    }
}
