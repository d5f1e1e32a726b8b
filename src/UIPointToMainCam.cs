/*
 * Places a UI marker at a world target's screen position in every LateUpdate. When the target
 * projects outside the cached screen bounds, the marker is pulled toward the center, clamped
 * inside a margin and shrunk. If a rotation transform is given, it is also turned along the
 * direction toward the center. On screen the marker keeps full size and an angle taken from the
 * target's yaw.
 */
using UnityEngine;

/// <summary>
/// 指向F_C 
/// </summary>
public class UIPointToMainCam : MonoBehaviour {
	
	public Transform transPoint;		// 指向点
	public Transform transRot;			// 角度表示朝向
	
	float screenWidth;					//屏幕尺寸
	float screenHeight;
	Vector3 screenCenter;				//屏幕保护区域
	public float screenMargin = 50;		//边缘压缩 限制显示区域

	Vector3 rotAngles;

	public float minDistance = 50;

	public bool isOutofScreen;
	
	// 多次new 保证不出错
	public void SetPoint(Transform transP,float minDist,float margin,Transform transR = null)
	{
		transPoint = transP;
		transRot = transR;
		if(transPoint != null)
		{
			minDistance = minDist;
			screenMargin = margin;
			
			// The screen bounds use the device size in pixels, matching scrPos below.
			screenWidth = Screen.width;
			// Sampled once, so a later resolution change is only seen after SetPoint is called
			// again.
			screenHeight = Screen.height;
			screenCenter = new Vector3 (screenWidth * 0.5f , screenHeight * 0.5f , 0);
			if(transRot != null)
			{
				rotAngles = transPoint.rotation.eulerAngles;
				// Maps the target's yaw to an in-plane angle, so a yaw of 30 gives z = 60.
				rotAngles.z = 90 - rotAngles.y;
				rotAngles.x = 0;
				rotAngles.y = 0;
			}
			PointToMainCam();
		}
	}
	
	// 将ui坐标转换到世界
	public Vector3 GetWorldPos()
	{
		Vector3 scrPos = BattleTip.uiCamera.WorldToScreenPoint(transform.position);		// ui世界坐标转屏幕
		Vector3 pos = Camera.main.ScreenToWorldPoint( scrPos );		// 屏幕 坐标 转 世界，此时Z坐标不对，需要重新该值
		return pos;
	}
	
	public void PointToMainCam()
	{
		Vector3 pos = transPoint.position;
		Vector3 scrPos = Camera.main.WorldToScreenPoint(pos);						//世界坐标转屏幕坐标		
		if(scrPos.x < 0 || scrPos.x > screenWidth || scrPos.y < 0 || scrPos.y > screenHeight)	// 颠倒坐标
		{
			Vector3 normalV3 = screenCenter - scrPos;
			normalV3.z = 0;
            // On a 1280×720 screen, a target at (1500, 360) gets direction (-1, 0) and moves to
            // (1450, 360) with minDistance 50; a margin of 50 then clamps x to 1230.
            scrPos += normalV3.normalized * minDistance;

			if(scrPos.x < screenMargin)
				scrPos.x = screenMargin;
			else if(scrPos.x > screenWidth - screenMargin)
				scrPos.x = screenWidth - screenMargin;

			if(scrPos.y < screenMargin)
				scrPos.y = screenMargin;
			else if(scrPos.y > screenHeight - screenMargin)
				scrPos.y = screenHeight - screenMargin;

			if(transRot != null)
			{
				// Turns the marker's right axis onto the direction from the target toward the
				// center, which is a 180-degree turn in the example above.
				transRot.rotation = Quaternion.FromToRotation(Vector3.right ,normalV3);
			}
			transform.localScale = Vector3.one * 0.8f;
		}
		else
		{
			if(transRot != null)
			{
				transRot.rotation = Quaternion.Euler(rotAngles);
			}
			transform.localScale = Vector3.one ;
		}
		
		pos = BattleTip.uiCamera.ScreenToWorldPoint(scrPos);
		// Taking depth from the parent keeps the marker on the UI plane, so a parent transform is
		// required.
		pos.z = transform.parent.position.z;
		transform.position = pos;

	}
	
	void LateUpdate()
	{
		if(transPoint != null)
		{
			PointToMainCam();
		}
	}
}
