/*
 * Flies the guide pointer toward a target transform with accelerating speed, or jumps there at
 * once, and reports arrival through playEndCallback. The fly sign decides: Play with the same sign
 * as last time animates from prePos, the last resting spot, while a new sign snaps and is stored.
 * Interrupt cancels a flight and records the target as the next start; Stop replaces the sign, so
 * a next Play with any other sign snaps.
 */
using UnityEngine;

// 位移引导动画
public class GuidePointerMoveAnimation : MonoBehaviour 
{
    public float speed;
    public float acceleration;

    [HideInInspector]
    public int flySign = -1111;

    /// <summary>
    /// Invoked without a null check on arrival and on every snap, so it must be set before Play.
    /// </summary>
    public VoidDelegate playEndCallback;

    private Transform targetObject;

    private Vector3 prePos;

    private float timer;
    private float curSpeed;
    

    void Update()
    {
        if (targetObject!=null)
        {
            // Unscaled time capped at 0.04 s per frame, so the flight runs while Time.timeScale is
            // 0 and a hitch does not jump it forward.
            float time = 0.04f;
            if (Time.unscaledDeltaTime < time)
            {
                time = Time.unscaledDeltaTime;
            }

            timer += time;
            // Speed grows linearly: speed 100 and acceleration 200 on a 0.02 s frame give 104, and
            // a step of 2.08 units.
            curSpeed = curSpeed + acceleration * time;

            Vector3 dPosition = targetObject.position - transform.position;
            Vector3 moveStep = dPosition.normalized * time * curSpeed;

            // Reaching or passing the target ends the flight on it, saves that spot as prePos, and
            // fires the callback.
            if ( moveStep.sqrMagnitude >= dPosition.sqrMagnitude )
            {
                transform.position = targetObject.position;
                prePos = transform.position;
                targetObject = null;
                playEndCallback();
            }
            else
            {
                transform.position += moveStep;
            }
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
	///<param name="target">目的点</param>
    public void Play( Transform target  , int _flySign )
    {
        if( _flySign == flySign )
        {
            targetObject = target;
            transform.position = prePos;

            timer = 0;
            curSpeed = speed;
        }
        else
        {
            targetObject = null;
            transform.position = target.position;
            prePos = transform.position;
            playEndCallback();

            flySign = _flySign;
        }
    }

    /// <summary>
    /// 暂停播放， 下一次动画不会从头开始
    /// </summary>
    public void Interrupt()
    {
        if (targetObject != null)
        {
            prePos = targetObject.position;
        }
        targetObject = null;
    }

  /// <summary>
  /// 停止，下一次动画将重头开始
  /// </summary>
    public void Stop()
    {
        targetObject = null;
        flySign = -1111111;
    }

    /// <summary>
	/// 从起点 飞向目的点目的点至速度测试
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    public void SpeedTest( Transform start , Transform end )
    {
        transform.position = start.position;
        targetObject = end;

        timer = 0;
        curSpeed = speed;
    }
}
