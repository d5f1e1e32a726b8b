using UnityEngine;

/// <summary>
/// Copies the main camera each frame so an overlay camera on this object renders from the same
/// view.
/// </summary>
public class CameraFollowCamera : MonoBehaviour
{
	private Camera m_camera;
	// Use this for initialization
	private void Start ()
	{
		m_camera = this.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	private void LateUpdate ()
	{
		if (m_camera != null)
		{
			m_camera.transform.position =  Camera.main.transform.position;
			m_camera.orthographicSize = Camera.main.orthographicSize;
			m_camera.farClipPlane = Camera.main.farClipPlane;
		}
	}
}
