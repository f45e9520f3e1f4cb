using UnityEngine;

/// <summary>
/// Attach to a camera, then set the transforms that will be used to adjust its extents.
/// It's useful for things like split-screen views, mini-maps, and mirrors.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var sp0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			var sp1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Turns screen pixels into a normalized viewport rect. Screen y grows upward, so the
			// bottom-right point gives the rect's y. On a 1000x800 screen, (100,600) and (400,200)
			// give (0.1, 0.25, 0.3, 0.5).
			var rect = new Rect(
				sp0.x / Screen.width,
				sp1.y / Screen.height,
				(sp1.x - sp0.x) / Screen.width,
				(sp0.y - sp1.y) / Screen.height);

			// Keeps scale in proportion: with fullSize 1 and height 0.5, the size is 0.5.
			var newsize = fullSize * rect.height;

			// Assigns only on change, so unchanged frames don't rewrite the camera.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != newsize) mCam.orthographicSize = newsize;
		}
	}
}
