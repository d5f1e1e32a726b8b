/*
 * Moves a combo tip steadily upward for one second and fades it over the second half, then tells
 * the tip to end. Init binds the tip and its transform, makes it opaque and resets the timer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BattleTipComboBehavior : BattleTipBehaviorBase
{
    private const float SPEED = 100;
    private const float LIFE_TIME = 1.0f;
    private const float FADEOUT_START_TIME = 0.5f;

    public BattleTipComboBehavior(int t)
        : base(t)
    {

    }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        tipCtrl.SetAlpha(1);
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0.0f;
    }

    public override void Update(float deltaTime)
    {
        tipTimer += deltaTime;
        // After LIFE_TIME, each further Update calls FlowEnd instead of moving the tip.
        if (tipTimer < LIFE_TIME)
        {
            // 移动
            Vector3 p = tipTransfrom.localPosition;
            p.y += SPEED * deltaTime;
            tipTransfrom.localPosition = p;

            // 淡出
            if (tipTimer >= FADEOUT_START_TIME)
            {
                // The alpha falls from 1 at 0.5 s to 0 at 1.0 s, so at 0.75 s it is 0.5.
                float alpha = 1.0f - (tipTimer - FADEOUT_START_TIME) / (FADEOUT_START_TIME);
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
