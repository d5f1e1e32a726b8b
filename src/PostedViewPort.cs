/*
 * Each LateUpdate fits this camera's viewport to the screen rectangle spanned by the topLeft and
 * bottomRight transforms as seen by the UI camera found from topLeft's parents, and scales its
 * orthographic size by that rectangle's height; it also runs in edit mode.
 */
using UnityEngine;

[RequireComponent(typeof (Camera))]
[ExecuteInEditMode]
public class PostedViewPort : MonoBehaviour
{
	public Camera uiCamera {
		get {
			if (_uiCamera == null) {
				_uiCamera = NGUITools.FindInParents<UICamera>(topLeft).GetComponent<Camera>();
			}
			return _uiCamera;
		}
	}

	private Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	Camera mCam;
	public Camera _uiCamera;
	public float fullSize = 1;

	void Start ()
	{
		mCam = GetComponent<Camera> ();
        if (sourceCamera == null) {
            sourceCamera = uiCamera;
        }
	}
	
	void LateUpdate ()
	{
		if ((topLeft != null) && (bottomRight != null)) {
			// Example: on a 1000 by 800 screen, corners at (100, 700) and (500, 300) give rect
			// (0.1, 0.375, 0.4, 0.5), and fullSize 5 gives orthographic size 2.5.
			Vector3 topleftPos = sourceCamera.WorldToScreenPoint (topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint (bottomRight.position);
			// Calculate Rect for viewport of postedcamera.
			var newRect = new Rect (topleftPos.x / Screen.width, bottomRightPos.y / Screen.height,
			                        (bottomRightPos.x - topleftPos.x) / Screen.width,
			                        (topleftPos.y - bottomRightPos.y) / Screen.height);
			// Calculate Orthographic Size.
			float newOrthographicSize = fullSize * newRect.height;
			if (newRect != mCam.rect) {
				mCam.rect = newRect;
			}
			if (mCam.orthographicSize != newOrthographicSize) {
				mCam.orthographicSize = newOrthographicSize;
			}
		}
	}
}
