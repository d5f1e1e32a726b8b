/*
 * Keeps a UI element over a world transform in every LateUpdate. It projects the target plus an
 * offset through the main camera to screen space, then back through the UI camera. SetDeactiveTime
 * can hide the element after a delay.
 */
using UnityEngine;

/// <summary>
/// 跟随F_c 
/// </summary>
public class UIFollowMainCam : MonoBehaviour {
	
	public Transform transFollow;		// 跟随对象
	public float offsetX, offsetY;		// ui相对跟随对象坐标偏移

	public const int SCREEN_MARGIN = 35;		// 剧本坐标超出屏幕时，限制到距边缘35像素
	
	float showTimer;
	public void SetDeactiveTime(float dur)
	{
		showTimer = dur;
	}
	
	// 多次new 保证不出错
	public void SetFollow(Transform trans,float offX,float offY)
	{
		transFollow = trans;
		if(transFollow != null)
		{
			offsetX = offX;
			offsetY = offY;
			FollowMainCam();
		}
	}
	
	// 将ui坐标转换到世界
	public Vector3 GetWorldPos()
	{
		Vector3 scrPos = BattleTip.uiCamera.WorldToScreenPoint(transform.position);		// ui世界坐标转屏幕
		Vector3 pos = Camera.main.ScreenToWorldPoint( scrPos );		// 屏幕 坐标 转 世界，此时Z坐标不对，需要重新该值
		return pos;
	}
	
	public void FollowMainCam()
	{
		Vector3 pos = transFollow.position;
		pos.x += offsetX;
		pos.y += offsetY;	
		Vector3 scrPos = Camera.main.WorldToScreenPoint(pos);						//世界坐标转屏幕坐标		
		pos = BattleTip.uiCamera.ScreenToWorldPoint(scrPos);
		// Taking depth from the parent keeps the element on the UI plane, so the element needs a
		// parent transform.
		pos.z = transform.parent.position.z;
		transform.position = pos;
	}
	
	void LateUpdate()
	{
		if(showTimer > 0)
		{
			showTimer -= Time.deltaTime;
			if(showTimer <= 0)
			{
				showTimer = 0;
				// Returns at once so the hidden element is not repositioned on its last frame.
				gameObject.SetActive(false);
				return;
			}
		}
		if(transFollow != null)
		{
			FollowMainCam();
		}
	}
}
