/*
 * Marker components for named points on an actor. InteractiveSkillPoint and PointJiao draw an
 * editor gizmo sphere at their position, each sized by its own static pointSize. PointTou keeps
 * only its yaw after each frame's updates. WeaponPoint carries a showOnBorn flag.
 */
using UnityEngine;

public class InteractiveSkillPoint : MonoBehaviour {
    public static float pointSize = 15;
    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(transform.position, pointSize);
    }
  }

public class PointDu : MonoBehaviour {
  }

public class PointJiao : MonoBehaviour {
    public static float pointSize = 15;
    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(transform.position, pointSize);
    }
  }

public class PointShou : MonoBehaviour {
  }

public class PointTou : MonoBehaviour {
	private Transform myTrans;
	void Awake()
	{
		myTrans = transform;
	}

	void LateUpdate()
	{
		// Rebuilding the rotation from the Y Euler angle alone removes any pitch or roll inherited
		// from the parent, so this point only turns left and right.
		myTrans.rotation = Quaternion.Euler(0,myTrans.rotation.eulerAngles.y,0);
	}
  }

public class WeaponPoint : MonoBehaviour {
    public bool showOnBorn = true;
  }
