// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dCamera sits beside the engine's orthographic Camera; its settings write through to it.
using UnityEngine;

public class tk2dCameraSettings
{
	internal Camera camera;
	public float orthographicSize { get { return camera.orthographicSize; } set { camera.orthographicSize = value; } }
}

[RequireComponent(typeof(Camera))]
public class tk2dCamera : MonoBehaviour
{
	public tk2dCameraSettings CameraSettings { get { return new tk2dCameraSettings { camera = GetComponent<Camera>() }; } }

	/// <summary>The visible area in world units, relative to the camera's centre.</summary>
	public Rect ScreenExtents
	{
		get
		{
			float h = 2f * GetComponent<Camera>().orthographicSize, w = h * Screen.width / Screen.height;
			return new Rect(-w / 2f, -h / 2f, w, h);
		}
	}
}
