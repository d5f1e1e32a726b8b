/*
 * Walks a citizen along a PathMark route through a Pathfinding helper. Start calls InitPath, which
 * binds the helper to the path and places the object on the first road point. After that, Update
 * moves it only while the public curState is Move. MoveOnPath copies the helper's position onto
 * the transform and restarts at the path start when bLoop is set.
 */
using UnityEngine;

public class CitizenAI : MonoBehaviour
{
	public enum AnimState
	{
		None,
		Idle,
		Move,
	};
	public AnimState curState = AnimState.None;
	AnimState preState = AnimState.None;
	public float curPathDistance = 0;
    Vector3 nextPathPosition = new Vector3();
    int percentDistanceOnPath = 0;
	public PathMark pathmark = null;
	Pathfinding pathFinding = null;

    public float moveSpeed = 20;		//移动速度
	bool isInit = false;
    public bool bLoop = false;

    public float myDistance;
    public Vector3 myPosition;
    public float nextDistance;
    public Vector3 nextPosition;
    public float myPosToNextPosDistance = 0;

	//-----------路径------------
	public void InitPath()
	{
		// The helper is created once and reused, so calling InitPath again only rebinds it and
		// resets its distance to 0.
		if(pathFinding == null)
		{
			pathFinding = new Pathfinding();
		}
		pathFinding.myPathMark = pathmark;
		pathFinding.myDistance = 0;
		pathFinding.pathLength = pathmark.pathLength;
		Vector3 myPosition = pathmark.InterpPathByDistance(0);
		pathFinding.GetMyPath(0, myPosition);

		transform.position = pathmark.roadPoints[0].transform.position;
		curPathDistance = pathFinding.myDistance;
		isInit = true;
	}

	void Start()
	{
		InitPath();
	}
	
	void Update() 
	{
        if (!isInit)
        {
            return;
        }
        
		switch (curState)
		{
			case AnimState.Idle:
				UpdateIdle();
				break;
			case AnimState.Move:
				UpdateMove();
				break;
		}
	}

	/// <summary>
	/// Only runs the entry method for the given state; curState itself is not assigned here.
	/// </summary>
	void SetState(AnimState state)// 设置状态
	{
		switch (state)
		{
			case AnimState.Idle:
				EnterIdle();
				break;
			case AnimState.Move:
				EnterMove();
				break;
		}
	}

	void EnterMove() 
	{
		transform.localRotation = Quaternion.identity;       //保证转向角度统一
	}

	void EnterIdle()
	{
		
	}

	void UpdateIdle()
	{
	}

	void UpdateMove()
	{
		if (MoveOnPath(moveSpeed))
		{
			EnterIdle();
		}
	}

	//以指定速度移动
	bool MoveOnPath(float speed)
	{
		pathFinding.MoveOnPath(speed);
		transform.position = pathFinding.myPosition;

		// curPathDistance records the furthest distance reached and only drops when a loop
		// restarts the path.
		if (curPathDistance < pathFinding.myDistance)
		{
			curPathDistance = pathFinding.myDistance;
		}

		transform.localRotation = Quaternion.identity;       //保证转向角度统一
		// Returns false once the end is passed without looping, and true otherwise, including on
		// the frame a loop restarts.
		if (curPathDistance > pathFinding.pathLength)
		{
            if (bLoop)
            {
                pathFinding.myDistance = 0;
                curPathDistance = pathFinding.myDistance;

                transform.position = pathmark.roadPoints[0].transform.position;
                pathFinding.GetMyPath(0, transform.position);
            }
            else
            {
                return false;
            }
		}
		return true;
	}

    /// <summary>
    /// 朝点旋转
    /// </summary>
    public bool LookTo(Vector3 endPos)
    {
        Vector3 m_playerFacing = endPos - transform.position;
        m_playerFacing.y = 0;
        // Height is ignored, so a target directly above or below counts as already faced.
        if (m_playerFacing.Equals(Vector3.zero))
        {
            return true;
        }

        Quaternion destRotation = Quaternion.LookRotation(m_playerFacing);
        // Turns at most 360 degrees per second toward the target and reports true once the
        // rotation equals it.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, destRotation, 360 * Time.deltaTime);
        return destRotation.Equals(transform.rotation);
    }
}
