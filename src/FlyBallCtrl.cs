/*
 * Animates one ball in two phases. First it stays where it is for BOUNCE_DURATION; then it
 * accelerates toward posTo, capped at FLY_MAX_SPEED, snaps onto the target on arrival, deactivates
 * itself and invokes onHit. FlyBallManager calls UpdateStep every frame, and Init resets every
 * field so an inactive ball can be reused.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 飞行球控制器
/// </summary>
public class FlyBallCtrl : MonoBehaviour
{
    public delegate void FlyBallHit(FlyBallCtrl ctrl);

    public const int STEP_1_BOUNCE = 1;
    public const int STEP_2_FLY = 2;
    public const int STEP_3_OVER = 3;

    private const float BOUNCE_DURATION = 0.5f;     //弹跳的时间

    public const float FLY_MAX_SPEED = 1000;     //飞行时的最大速度

    public Vector3 posFrom = Vector3.zero;
    public Vector3 posTo = Vector3.zero;

    private int step = 0;
    /// <summary>
    /// This timer accumulates from Init and is not reset at the phase change; only the bounce phase
    /// reads it.
    /// </summary>
    private float stepTimer = 0;
    private float flySpeed = 0;
    private float flyAcc = 0;

    public int storeValue = 0;

    public FlyBallHit onHit = null;


    public void Init(Vector3 from, Vector3 to, int value, FlyBallHit hit)
    {
        this.gameObject.SetActive(true);
        this.posFrom = from;
        this.posTo = to;
        this.step = STEP_1_BOUNCE;
        this.stepTimer = 0;
        this.flySpeed = 0;
        this.storeValue = value;
        this.onHit = hit;
    }

    /// <summary>
    /// 当阶段走完时返回 true
    /// </summary>
    public bool UpdateStep()
    {
        stepTimer += Time.deltaTime;
        if (step == STEP_1_BOUNCE)
        {
            if (UpdateBounce())
                step = STEP_2_FLY;
            // Even the frame that ends the bounce returns false, so flight begins on the next
            // call.
            return false;
        }
        else if (step == STEP_2_FLY)
        {
            if (UpdateFly())
            {
                step = STEP_3_OVER;
                this.gameObject.SetActive(false);
                if (onHit != null)
                    onHit(this);
                return true;
            }
        }
        // A ball in STEP_3_OVER falls through to here, so it returns false and does nothing more.
        return false;
    }

    /// <summary>
    /// 当阶段走完时返回 true
    /// </summary>
    private bool UpdateBounce()
    {
        if (stepTimer > BOUNCE_DURATION)
        {
            Vector3 diff = posTo - this.transform.position;
            // Acceleration is three times the distance left when the bounce ends. For example, at
            // 200 units it is 600 per second squared, giving a speed of 300 after 0.5 s and
            // reaching the 1000 cap after about 1.67 s.
            flyAcc = diff.magnitude * 3;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 当阶段走完时返回 true
    /// </summary>
    private bool UpdateFly()
    {
        Vector3 diff = posTo - this.transform.position;
        flySpeed += Time.deltaTime * flyAcc;
        if (flySpeed > FLY_MAX_SPEED) flySpeed = FLY_MAX_SPEED;

        Vector3 delta = diff.normalized * flySpeed * Time.deltaTime;
        // If this frame's move would go past the target, the ball lands exactly on posTo instead
        // of overshooting.
        if (delta.sqrMagnitude > diff.sqrMagnitude)
        {
            this.transform.position = posTo;
            return true;
        }

        this.transform.position += delta;
        return false;
    }
}
