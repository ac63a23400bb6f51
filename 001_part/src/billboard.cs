/// <summary>
/// Turns the object once in Start to face the main camera's position, with world up as the up hint;
/// it does not follow the camera afterwards.
/// </summary>
public class billboard : UnityEngine.MonoBehaviour
{
	public billboard()
	{
	}

	public virtual void Start()
	{
		transform.LookAt(UnityEngine.Camera.main.transform.position, UnityEngine.Vector3.up);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
