/*
 * Shakes the main camera by moving it away from a saved base position in LateUpdate and then
 * putting it back. The static ShakeCamera overloads copy template settings onto the shared
 * instance, adding the component to Camera.main if there is none, and then call Shake. Shake sets
 * the starting offset. After that, GetCameraOffset counts the timer down and flips or rotates the
 * offset on every frame. A timer of -1 means idle, and a timer of 0 puts the camera back.
 */
using UnityEngine;

// 震动类型
public enum ShakeType
{
	None = 0,
    UpDown = 1, // 上下震动
    DownUp = 2, // 下上震动
    LeftRight = 3, //左右震动   
    RightLeft = 4, // 右左震动
    Round = 5, // 圆震动
}

public class CameraMoveEffect : MonoBehaviour
{
	//震动类型
    public ShakeType type;
    // 震动幅度
    public float range;
    // 震动时间
    public float duration;
    // 震动衰减系数
    public float damping;
	
	/// <summary>
	/// Makes the first shaking frame use the starting offset unchanged instead of flipping it.
	/// </summary>
	private bool first = false;
    // 震动记时器
    private float shakeTimer;
	//震动的偏移量
    private Vector2 shakeOffsetPercent;
    
	/// <summary>
	/// Saved only when a shake starts from idle, so a shake started during another one returns to
	/// the first shake's base.
	/// </summary>
	private Vector3 orgCameraPos;
	
    private Transform myTransform;
    private Camera myCamera;

    public static CameraMoveEffect instance = null;
	
	private void Awake()
	{
		instance = this;
		this.shakeTimer = -1.0f;
        this.myCamera = GetComponent<Camera>();
        this.myTransform = transform;
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
	
	//动态创建相机的震动需要的脚本
	private static void CreateInstance()
	{
		if (instance == null)
		{
			// AddComponent runs Awake at once, so instance is set when this returns.
			Camera.main.gameObject.AddComponent<CameraMoveEffect>();
		}
	}

	private void Reset()
    {
        this.shakeTimer = -1.0f;
        this.myTransform.position = this.orgCameraPos;
    }

    private void LateUpdate()
    {
        if (this.shakeTimer >= 0.0f)
        {
			// While paused, the camera sits at its base and the timer is left alone, so the shake
			// carries on after the pause.
			if(Time.deltaTime == 0.0f){
				//暂停状态下，归位摄像机;
				this.myTransform.position = this.orgCameraPos;
			}else if (this.shakeTimer == 0.0f)
            {
                // 设置摄像机回归原来的位置
                this.Reset();
            }
            else
            {  
				// 如果还在震动时间范围内时运用叠加或者覆盖使原来的得到改变
				if(this.first)
				{ 
					//如果是第一次，不需要计算，直接赋初始值
					this.first = false;
				}
				else
				{
					// Besides changing the offset, this counts the timer down and clamps it at 0,
					// so the next frame resets the camera.
					this.GetCameraOffset(Time.deltaTime);
				}
				
				// The offset runs along the camera's own up and right axes and is always added to
				// the saved base, so it never builds up.
				Vector3 _offset = this.myTransform.up * this.shakeOffsetPercent.y + this.myTransform.right * this.shakeOffsetPercent.x;
				this.myTransform.position = this.orgCameraPos + _offset;		
			}
		}
	}
	
	// 计算每次震动的偏移量并改变震动方向
    public void GetCameraOffset(float dt)
    {
        this.shakeTimer -= dt;
        if (this.shakeTimer < 0.0f)
        {
            this.shakeTimer = 0.0f;
        }
		
		// Shake has already multiplied damping by 0.01. A shockDamping of -50 gives -0.5, and at
		// dt 0.02 the factor is 0.99, so the offset shrinks by 1% per frame. Positive damping
		// makes it grow.
		float factor = 1.0f + this.damping * dt;
		
		if (this.damping < 0 && factor < 0)
		{
			factor = 0;	
		}
		
        switch (this.type)
        {
            // Round moves through the diagonal corners one per frame: (+,+), (-,+), (-,-), (+,-).
            // If either part is 0, no branch matches and the offset stops changing.
            case ShakeType.Round:
                if (this.shakeOffsetPercent.x > 0.0f && this.shakeOffsetPercent.y > 0.0f)
                {
                    this.shakeOffsetPercent.x = -this.shakeOffsetPercent.x * factor;
                }
                else if (this.shakeOffsetPercent.x < 0.0f && this.shakeOffsetPercent.y > 0.0f)
                {
                    this.shakeOffsetPercent.y = -this.shakeOffsetPercent.y * factor;
                }
                else if (this.shakeOffsetPercent.x < 0.0f && this.shakeOffsetPercent.y < 0.0f)
                {
                    this.shakeOffsetPercent.x = -this.shakeOffsetPercent.x * factor;
                }
                else if (this.shakeOffsetPercent.x > 0.0f && this.shakeOffsetPercent.y < 0.0f)
                {
                    this.shakeOffsetPercent.y = -this.shakeOffsetPercent.y * factor;
                }
                break;
			default:
				//UpDown DownUp LeftRigh RightLeft 这四种震动时采取的方式是
				this.shakeOffsetPercent = -this.shakeOffsetPercent * factor;
			break;
        }
    }
	
	public static void ShakeCamera(PvpShowTemplateVO pvpShowTempVO)
	{
		if (pvpShowTempVO.shockType == 0)
		{
			return;
		}
		
		if (instance == null) {
			CreateInstance();
		}
		
		instance.type = (ShakeType)pvpShowTempVO.shockType;
		instance.range = StaticDataCenter.GetPercent(pvpShowTempVO.shockRange);
		instance.duration = StaticDataCenter.GetTime(pvpShowTempVO.shockDuration);
		instance.damping = pvpShowTempVO.shockDamping;
		instance.Shake();
	}

	private static int lastShakeFrame = 0;
	public static void ShakeCamera(SkillControlTemplateVO skillCtrlTempVO)
	{
		if (skillCtrlTempVO.type == 0) {
			return;
		}
		
		if (instance == null) {
			CreateInstance();
		}
		// Only the first skill shake in a frame takes effect.
		if(lastShakeFrame == Time.frameCount){
			return;
		}
		lastShakeFrame = Time.frameCount;
		instance.type = (ShakeType)skillCtrlTempVO.type;
		instance.range = StaticDataCenter.GetPercent(skillCtrlTempVO.range);
		instance.duration = StaticDataCenter.GetTime(skillCtrlTempVO.duration);
		instance.damping = skillCtrlTempVO.damping;
		instance.Shake();
	}

	// 开始震动
    public void Shake()
    {
        this.first = true;

        if (this.shakeTimer == -1)
        {
            this.orgCameraPos = this.myTransform.position;
        }
        // The timer restarts at the full duration even during a running shake. Range is multiplied
        // by the view height (2 × orthographicSize), so 0.01 with size 5 gives 0.1 units.
        this.shakeTimer = this.duration;
        //将震动根据相机的大小调节，这样相机无论大小如何震动的范围大小均衡
        this.range = this.range * this.myCamera.orthographicSize * 2;
        this.damping = this.damping * 0.01f;

        switch (this.type)
        {
            case ShakeType.None:
                this.Reset();
                break;

            case ShakeType.UpDown:
                this.shakeOffsetPercent = Vector2.up * this.range;
                break;

            case ShakeType.DownUp:
			{
                this.shakeOffsetPercent = -Vector2.up * this.range;
                break;
			}
            case ShakeType.LeftRight:
			{
                this.shakeOffsetPercent = -Vector2.right * this.range;
                break;
			}
            case ShakeType.RightLeft:
                this.shakeOffsetPercent = Vector2.right * this.range;
                break;
            case ShakeType.Round:
			{
                this.shakeOffsetPercent = Vector2.one.normalized * this.range;
                break;
			}
			// Any cast value outside 1 to 5 starts like RightLeft.
			default:
                this.shakeOffsetPercent = Vector2.right * this.range;
                break;
        }
    }

}
