/// <summary>
/// Steers an object toward the object tagged Player each physics step, using raycasts to steer
/// around obstacles. Start looks the target up once, so a Player-tagged object must exist when
/// Start runs. FixedUpdate casts a forward ray and two angled rays whose origins sit half a unit to
/// each side. A forward hit bends the steering direction away from the surface, and a forward or
/// angled hit eases throttle down. Two side rays mark which flank is blocked, and turning into a
/// blocked flank is skipped. Friction drops toward sideFriction during sharp heading changes, and
/// the smoothed velocity curVel moves the object scaled by speed and throttle.
/// </summary>
public class aiMover : UnityEngine.MonoBehaviour
{
	public float speed = 10f;

	public float throttle = 1f;

	private UnityEngine.Vector3 dir;

	private UnityEngine.Vector3 dirFull;

	public UnityEngine.Transform target;

	public int rotationSpeed = 3;

	public UnityEngine.Transform myTransform;

	public int sight = 5;

	public int sidesight = 3;

	public UnityEngine.Vector3 curVel;

	public float friction = 2.2f;

	public UnityEngine.Vector3 prevDir;

	public float acceleration = 1.1f;

	public float deceleration = 0.6f;

	/// <summary>
	/// Baseline friction, captured from the inspector value in Awake; friction eases back toward it
	/// whenever the heading change is 20 degrees or less.
	/// </summary>
	private float initFriction = 1f;

	public float sideFriction = 0.8f;

	public bool right;

	public bool rightObstacle;

	public bool leftObstacle;

	public aiMover()
	{
		speed = 10f;
		throttle = 1f;
		rotationSpeed = 3;
		sight = 5;
		sidesight = 3;
		friction = 2.2f;
		acceleration = 1.1f;
		deceleration = 0.6f;
		initFriction = 1f;
		sideFriction = 0.8f;
	}

	public virtual void Awake()
	{
		myTransform = transform;
		// Captured here, before FixedUpdate starts changing friction, so the starting value can be
		// restored later.
		initFriction = friction;
	}

	public virtual void Start()
	{
		target = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
	}

	public virtual void FixedUpdate()
	{
		// The offset to the target is the base steering direction; the obstacle branches below
		// only add to it.
		dir = target.position - myTransform.position;
		UnityEngine.RaycastHit hit;
		hit = default(UnityEngine.RaycastHit);
		UnityEngine.Vector3 leftOrigin;
		UnityEngine.Vector3 rightOrigin;
		// The side origins are offset along world X, not along the object's own right axis.
		leftOrigin = transform.position + new UnityEngine.Vector3(-0.5f, 0, 0);
		rightOrigin = transform.position + new UnityEngine.Vector3(0.5f, 0, 0);
		UnityEngine.Vector3 leftDir;
		UnityEngine.Vector3 rightDir;
		// Each angled ray leans half a unit sideways per unit forward, about 26.6 degrees off the
		// nose.
		leftDir = transform.forward - transform.right * 0.5f;
		rightDir = transform.forward + transform.right * 0.5f;
		UnityEngine.Debug.DrawRay(transform.position, transform.forward * sight, UnityEngine.Color.yellow);
		UnityEngine.Debug.DrawRay(transform.position, transform.right * sidesight, UnityEngine.Color.white);
		UnityEngine.Debug.DrawRay(transform.position, -transform.right * sidesight, UnityEngine.Color.white);
		UnityEngine.Debug.DrawRay(leftOrigin, leftDir * sight, UnityEngine.Color.red);
		UnityEngine.Debug.DrawRay(rightOrigin, rightDir * sight, UnityEngine.Color.green);
		// Both obstacle flags are rebuilt from scratch every step.
		rightObstacle = false;
		leftObstacle = false;
		// Only the first ray in this chain that hits is handled: forward, then left, then right.
		if (UnityEngine.Physics.Raycast(transform.position, transform.forward, out hit, sight))
		{
			if (!ReferenceEquals(hit.transform, transform))
			{
				UnityEngine.Debug.DrawLine(transform.position, hit.point, UnityEngine.Color.white);
				// The normal times 20 swamps the target offset: a target 10 units straight ahead,
				// (0,0,10), plus a wall normal of (0,0,-1) times 20 gives (0,0,-10), pointing back
				// out.
				dir += hit.normal * 20;
				// FixedUpdate's deltaTime is the fixed step, so at 0.02 s and acceleration 1.1
				// throttle closes about 2.2% of the gap to 0.2 per step.
				throttle = UnityEngine.Mathf.Lerp(throttle, 0.2f, UnityEngine.Time.deltaTime * acceleration);
			}
		}
		else if (UnityEngine.Physics.Raycast(leftOrigin, leftDir, out hit, sight))
		{
			if (!ReferenceEquals(hit.transform, transform))
			{
				leftObstacle = true;
				UnityEngine.Debug.DrawLine(leftOrigin, hit.point, UnityEngine.Color.red);
				throttle = UnityEngine.Mathf.Lerp(throttle, 0.8f, UnityEngine.Time.deltaTime * acceleration);
			}
		}
		else if (UnityEngine.Physics.Raycast(rightOrigin, rightDir, out hit, sight))
		{
			if (!ReferenceEquals(hit.transform, transform))
			{
				UnityEngine.Debug.DrawLine(rightOrigin, hit.point, UnityEngine.Color.green);
				rightObstacle = true;
				throttle = UnityEngine.Mathf.Lerp(throttle, 0.8f, UnityEngine.Time.deltaTime * acceleration);
			}
		}
		else
		{
			throttle = UnityEngine.Mathf.Lerp(throttle, 1f, UnityEngine.Time.deltaTime * acceleration);
		}
		// The side rays run apart from the chain above and can set either flag even when no angled
		// ray hit.
		if (UnityEngine.Physics.Raycast(transform.position, transform.right, out hit, sidesight) && !ReferenceEquals(hit.transform, transform))
		{
			rightObstacle = true;
		}
		if (UnityEngine.Physics.Raycast(transform.position, -transform.right, out hit, sidesight) && !ReferenceEquals(hit.transform, transform))
		{
			leftObstacle = true;
		}
		UnityEngine.Quaternion targetRotation;
		targetRotation = UnityEngine.Quaternion.LookRotation(dir);
		float angle;
		angle = UnityEngine.Vector3.Angle(prevDir, dir);
		// A positive Y in the cross product means dir lies clockwise from the previous heading,
		// seen from above.
		if (UnityEngine.Vector3.Cross(prevDir, dir).y > 0)
		{
			right = true;
		}
		else
		{
			right = false;
		}
		// Rotation toward the target is skipped only when the turn would head into the flank
		// marked as blocked.
		if (right && !rightObstacle || !right && !leftObstacle)
		{
			transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * rotationSpeed);
		}
		// Above 20 degrees of change, lower friction makes curVel lag behind the new heading, so
		// the object slides.
		if (angle > 20)
		{
			friction = UnityEngine.Mathf.Lerp(friction, sideFriction, UnityEngine.Time.deltaTime * deceleration);
		}
		else
		{
			friction = UnityEngine.Mathf.Lerp(friction, initFriction, UnityEngine.Time.deltaTime * acceleration);
		}
		// Stored after the angle test, so the next step measures against this step's heading.
		prevDir = transform.forward;
		UnityEngine.Vector3 forward;
		forward = transform.forward;
		// The lerp factor is friction squared times deltaTime: with 2.2 and 0.02 s, curVel moves
		// about 9.7% of the way toward forward each step.
		curVel = UnityEngine.Vector3.Lerp(curVel, forward, friction * friction * UnityEngine.Time.deltaTime);
		transform.Translate(curVel * speed * throttle * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
	}

	public virtual void Main()
	{
	}
}
