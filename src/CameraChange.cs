/*
 * Moves and zooms a camera from touch input and from scripted calls. ChangCameraPosition stores a
 * target transform and starts a move of about one second along that target's position vector. If a
 * return delay was given, Update counts it down and then runs the same move in reverse. One moving
 * touch pans the camera, and two touches change the field of view by comparing the finger spread
 * with the previous frame's spread.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {
	public Camera MyCamera;
	private Transform objTrans;
	private float backTime;
	private Vector3 SinglePosition;
	public bool moveTo;
	public bool moveBack;
	private float time;
	public Vector2 vecOnePoint;
	public Vector2 vecTwoPoint;

	void Start () {
	    SinglePosition = MyCamera.gameObject.transform.localPosition;
	}

	void Update () {

		if (moveTo)
		{
			time += Time.deltaTime;
			// Each frame moves by position × deltaTime along the camera's own axes, since
			// Translate defaults to Space.Self; over about one second this adds up to roughly
			// objTrans.position, so (10,0,0) gives about 10 units along local x.
			float tranX = objTrans.position.x * Time.deltaTime;
			float tranY = objTrans.position.y * Time.deltaTime;
			float tranZ = objTrans.position.z * Time.deltaTime;
			MyCamera.gameObject.transform.Translate(tranX, tranY, tranZ);
			if(time >= 1)
			{
				moveTo = false;
				time = 0;
			}
		}
		if (backTime > 0)
		{
			// A backTime of 0 never starts the return move; ChangCameraPosition(t, 3) starts
			// moving back about three seconds after the call.
			backTime -= Time.deltaTime;
			if (backTime <= 0)
			{
				backTime = 0;
				moveBack = true;
			}
		}
		if (moveBack)
		{
			time += Time.deltaTime;
			float tranX = -objTrans.position.x * Time.deltaTime;
			float tranY = -objTrans.position.y * Time.deltaTime;
			float tranZ = -objTrans.position.z * Time.deltaTime;
			MyCamera.gameObject.transform.Translate(tranX, tranY, tranZ);
			if(time >= 1)
			{
				moveBack = false;
				time = 0;
			}
		}
		//单点滑动效果
		if (Input.touchCount==1) {
			if (Input.GetTouch(0).phase==TouchPhase.Moved) {
				
				SinglePosition=MyCamera.gameObject.transform.position;
				// 5*0.02 scales the axis delta to 0.1, and subtracting it moves the camera
				// opposite the finger so the scene follows the drag.
				MyCamera.gameObject.transform.position=new Vector3(SinglePosition.x- Input.GetAxis("Mouse X")*5*0.02f,SinglePosition.y-Input.GetAxis("Mouse Y")*5*0.02f,SinglePosition.z);
			}
		}
		//多点滑动
		if (Input.touchCount > 1)
		{
			if (Input.GetTouch(0).phase== TouchPhase.Moved || Input.GetTouch(1).phase== TouchPhase.Moved)
			{
				Vector2 vecTmpOne = Input.GetTouch(0).position;
				Vector2 vecTmpTwo = Input.GetTouch(1).position;
				if (IsEnLarge(vecOnePoint, vecTwoPoint, vecTmpOne, vecTmpTwo))
				{
					// The clamp is loose: a FOV of 30 still steps down to 29 and one of 50 steps
					// up to 51, and after that each direction stops.
					if (MyCamera.fieldOfView >= 30)
					{
						MyCamera.fieldOfView -= 1;
					}
				}
				else
				{
					if (MyCamera.fieldOfView <= 50)
					{
						MyCamera.fieldOfView += 1;
					}
				}
				// Keeps this frame's touch positions so the next frame compares against them.
				vecOnePoint = vecTmpOne;
				vecTwoPoint = vecTmpTwo;
			}
		}
	}

	//检测边界
	public bool CheckBround()
	{
		return true;
	}

	//检测缩放
	bool IsEnLarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		// Equal distances return false, so a pinch whose spread does not change counts as zooming
		// out.
		float Length1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float Length2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
		if(Length1 < Length2)
		{ 
			return true;
		}
		else
		{
			return false;
		}
	}

	public void ChangCameraPosition(Transform trans, float backtime = 0)
	{
		objTrans = trans;
		backTime = backtime;
		moveTo = true;
	}
}
