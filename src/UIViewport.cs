/*
 * Each late frame, converts two marker transforms into screen fractions through the source camera,
 * then sets this camera's viewport rectangle and orthographic size to match, so it renders only
 * that region.
 */
using UnityEngine;

/// <summary>
/// When attached to a camera, this script will configure the camera's rectangle to match the region it needs to cover within its viewport.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose viewport will be adjusted to match the scrolling region, if possible.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// If set, the viewport camera will be positioned and sized by these transforms (useful for scroll views).
	/// </summary>

	public Transform topLeft, bottomRight;

	/// <summary>
	/// Full size of the camera. In case of 768 height resolution this would be 8.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the rect starts at the bottom-right point's y; e.g. on
			// 1024x768 with p0 (100,600) and p1 (400,200) it becomes (0.098, 0.26, 0.293, 0.521).
			Rect rect = new Rect(
				p0.x / Screen.width,
				p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width,
				(p0.y - p1.y) / Screen.height);

			float size = fullSize * rect.height;

			// Values are written only when they change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
