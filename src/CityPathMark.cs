/*
 * Path point marker that is drawn as a grey sphere sized by pointSize.
 */
using UnityEngine;

public class CityPathMark : PathPointMark {

	void OnDrawGizmos() {
		Gizmos.color = Color.grey;
		Gizmos.DrawSphere (this.transform.position, pointSize);
	}
}
