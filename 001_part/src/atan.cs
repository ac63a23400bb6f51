/// <summary>
/// Moves the object from the Vertical and Horizontal input axes along a heading tilted by a slip
/// angle. Each Update measures the position and yaw change against values stored on the previous
/// frame, which Start seeds. Horizontal input accumulates into a heading angle, and beta rotates
/// that heading before the object moves along it in local space.
/// </summary>
public class atan : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 curVel;

	public float speed = 2f;

	public float turnSpeed = 1.5f;

	public float Vy;

	public UnityEngine.Vector3 Vx;

	public UnityEngine.Vector3 lastPosition;

	public float lastRotation;

	public float beta;

	public UnityEngine.Vector3 dir;

	public float nextAngle;

	public UnityEngine.Vector3 nextDir;

	public atan()
	{
		speed = 2f;
		turnSpeed = 1.5f;
	}

	public virtual void Start()
	{
		lastPosition = transform.position;
		lastRotation = transform.eulerAngles.y;
	}

	public virtual void Update()
	{
		Vx = transform.position - lastPosition;
		// Vy is the change in yaw since the last frame, in degrees.
		Vy = transform.eulerAngles.y - lastRotation;
		lastPosition = transform.position;
		lastRotation = transform.eulerAngles.y;
		UnityEngine.Debug.DrawRay(transform.position, transform.forward * 10, UnityEngine.Color.red);
		curVel = new UnityEngine.Vector3(0, 0, UnityEngine.Input.GetAxis("Vertical"));
		// nextAngle accumulates with no wrapping; turnSpeed is in degrees per frame for each unit
		// of axis input.
		nextAngle += UnityEngine.Input.GetAxis("Horizontal") * turnSpeed;
		nextDir = UnityEngine.Quaternion.Euler(0, nextAngle, 0) * UnityEngine.Vector3.forward;
		UnityEngine.Debug.DrawRay(transform.position, nextDir * 10, UnityEngine.Color.blue);
		float forwardSpeed;
		forwardSpeed = curVel.z * speed;
		// With no forward speed (the vertical axis at zero) there is no slip angle.
		// Mathf.Atan gives radians and AngleAxis reads degrees.
		beta = forwardSpeed != 0 ? -UnityEngine.Mathf.Atan(Vy / forwardSpeed) * UnityEngine.Mathf.Rad2Deg : 0;
		// For example, Vy 1 and forwardSpeed 2 give a beta of about -26.6 degrees, tilting nextDir
		// about world Z.
		dir = UnityEngine.Quaternion.AngleAxis(beta, UnityEngine.Vector3.forward) * nextDir;
		UnityEngine.Debug.DrawRay(transform.position, dir * 10, UnityEngine.Color.yellow);
		// Space.Self means dir is read in the object's local axes.
		transform.Translate(dir * speed * UnityEngine.Time.deltaTime, UnityEngine.Space.Self);
	}

	public virtual void Main()
	{
	}
}
