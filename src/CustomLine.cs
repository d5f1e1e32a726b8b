/*
 * Stretches the line transform each frame from lineFrom to lineTo. Its local z scale becomes the
 * distance, and its up axis leans toward the camera so that a flat XZ mesh faces the viewer.
 */
using UnityEngine;

public class CustomLine : MonoBehaviour
{
	public Transform line;
	public Transform lineFrom;
	public Transform lineTo;
	public Transform transCamera;

	CustomMesh myMesh;
	Vector3 myScale = Vector3.one;

	void Start()
	{
		if( transCamera == null )
		{
			// Falls back to the main camera when none is assigned.
			transCamera = Camera.main.transform;
		}
	}

	void Update()
	{
		Vector3 between = lineTo.position - lineFrom.position;
		float dis = between.magnitude;

		myScale.x = 1;
		myScale.z = dis;

		Vector3 nor = transCamera.position - lineFrom.position;
		
		line.position = lineFrom.position;
		line.rotation = Quaternion.LookRotation( lineTo.position - lineFrom.position, nor );
		line.localScale = myScale;
	}
}
