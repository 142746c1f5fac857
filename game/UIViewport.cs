using UnityEngine;

/// <summary>
/// This script makes it possible to display a 3D object in a 2D UI using a secondary camera.
/// Attach this script to the game object holding the camera, and reference the Viewport Camera's
/// own camera component in the inspector.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's viewport rectangle.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Corners are projected through the source camera so the viewport follows the UI
				// widgets wherever they move on screen.
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Normalized rect with origin at bottom-left. On a 1000x500 screen with tl at
				// (100,400) and br at (300,100) this gives x 0.1, y 0.2, width 0.2, height 0.6.
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

				// The orthographic size scales with the rect height, so the 3D content keeps its
				// proportion to the area.
				float size = fullSize * rect.height;

				// Assigned only when changed.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
