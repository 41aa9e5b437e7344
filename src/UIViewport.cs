using UnityEngine;

/// <summary>
/// Attaching this script to an object and linking another object to it will ensure that the 'target' object will always be visible within the bounds of the camera's view, no matter the aspect ratio or size.
/// Example: UI panel's bottom-right corner will always stay visible, be it an iPhone 3.5" screen (480x320) or an iPad.
/// ***该脚本必须绑定在摄像机上***
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera; //参考摄像机
	public Transform topLeft; //该摄像机内容的左上角，必须位于参考摄像机内
	public Transform bottomRight; //摄像机内容右下角，必须位于参考摄像机内
	public float fullSize = 1f;
	private Camera mCam;

	void Start()
	{
		mCam = camera;
		// Falls back to the main camera when no source camera is set.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Normalized viewport rect from the two marker screen points. E.g. on 480x320, markers
			// at (48,288) and (432,32) give x 0.1, y 0.1, width 0.8, height 0.8.
			Rect rect = new Rect(topLeftPos.x / Screen.width, bottomRightPos.y / Screen.height, (bottomRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - bottomRightPos.y) / Screen.height);

			// fullSize is the orthographic size when the rect spans the full height. Height 0.8
			// gives size 0.8.
			float size = fullSize * rect.height;

			// Update the camera's rectangle and size
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
