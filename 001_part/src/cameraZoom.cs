/// <summary>
/// Once Score.gameOver is set, eases the camera's orthographic size toward 13 each frame. Start
/// falls back to the Camera on this object when none is assigned in the inspector.
/// </summary>
public class cameraZoom : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera cam;

	private float zoomSpeed;

	private float targetZoomSize;

	public cameraZoom()
	{
		zoomSpeed = 0.94f;
		targetZoomSize = 13f;
	}

	public virtual void Start()
	{
		if (!cam)
		{
			cam = gameObject.GetComponent<UnityEngine.Camera>();
		}
	}

	public virtual void Update()
	{
		if (!Score.gameOver)
		{
			return;
		}
		cam.orthographicSize = UnityEngine.Mathf.Lerp(cam.orthographicSize, targetZoomSize, UnityEngine.Time.deltaTime * zoomSpeed);
	}

	public virtual void Main()
	{
	}
}
