/// <summary>
/// Once Score.gameOver is true, eases the object's Y position toward a height of 1 each frame and
/// leaves X and Z as they are.
/// </summary>
public class cameraMovementAfterGameOver : UnityEngine.MonoBehaviour
{
	private float cameraSpeed;

	private float targetHeight;

	public cameraMovementAfterGameOver()
	{
		cameraSpeed = 0.08f;
		targetHeight = 1;
	}

	public virtual void Update()
	{
		if (!Score.gameOver)
		{
			return;
		}
		UnityEngine.Vector3 position;
		position = transform.position;
		// A factor of deltaTime times 0.08 is small, so the camera sinks slowly and approaches 1
		// without landing on it exactly.
		position.y = UnityEngine.Mathf.Lerp(transform.position.y, targetHeight, UnityEngine.Time.deltaTime * cameraSpeed);
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
