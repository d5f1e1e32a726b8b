/*
 * Plays a one-second pop-up for a battle tip. The tip's scale steps through a short size sequence,
 * the tip holds still and then rises, and it fades over its last half before the tip is told to
 * end. Init must run first: it binds the tip and its transform, takes the tip's size scale, and
 * resets the timer and step. Update then drives everything from the elapsed time.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BattleTipBlowOutBehavior : BattleTipBehaviorBase
{
    public const float lifeTime = 1.0f;
    public const float fadeoutStartTime = 0.5f;

    public const float speed1 = 0;
    public const float speed2 = 30;
    public const float speedChangeTime = 0.66f;

    public static float[] sizeSeq = new float[] { 1.4f, 2.0f, 1.2f, 1.0f };
    /// <summary>
    /// Each entry is the time after which the matching size step is left. Update moves at most one
    /// step per call, so at tipTimer 0.05 the scale goes from 1.4 to 2.0.
    /// </summary>
    public static float[] timeSeq = new float[] { 0.033f, 0.066f, 0.1f, 0.133f };

    public int tipFrame = 0;
    public float scale;

    public BattleTipBlowOutBehavior(int t)
        : base(t)
    { }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        scale = _tip.sizeScale;
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0.0f;
        tipFrame = 0;
        tipTransfrom.localScale = Vector3.one * sizeSeq[0];
        tipCtrl.SetAlpha(1);
    }

    public override void Update(float deltaTime)
    {
        tipTimer += deltaTime;
        if (tipTimer < lifeTime)
        {
            // 移动
            float speed = speed1 * scale;
            // speed1 is 0, so the tip only starts rising after 0.66 s, at 30 times the size scale
            // per second.
            if (tipTimer > speedChangeTime)
                speed = speed2 * scale;

            Vector3 p = tipTransfrom.localPosition;
            p.y += speed * deltaTime;
            tipTransfrom.localPosition = p;

            if (tipFrame < sizeSeq.Length - 1 && tipTimer > timeSeq[tipFrame])
            {
                tipFrame++;
                tipTransfrom.localScale = Vector3.one * sizeSeq[tipFrame];
            }

            // 淡出
            if (tipTimer >= fadeoutStartTime)
            {
                // Dividing by fadeoutStartTime works because it equals lifeTime minus
                // fadeoutStartTime. At 0.75 s the alpha is 0.5.
                float alpha = 1.0f - (tipTimer - fadeoutStartTime) / (fadeoutStartTime);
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
